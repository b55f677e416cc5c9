/*
 * Describes one database table whose twenty columns are all text descriptors, each with a maximum
 * length of 50, and maps the class onto an external table and a separate view. Each column is
 * exposed through a public property that builds its descriptor on first read and caches it in a
 * protected field, so a descriptor exists only for columns the code has touched. The table
 * information set in SetTableInfo marks the data as external, without supplied triggers, and
 * skipped on export. No identity key, constraints, column groups or default order are defined for
 * this table.
 */
namespace TrlCore
{
	using sqlc = ExtCore.ExtCore_SqlConn;
	using ExtCore;
	using System.Data.SqlClient;
	using System.Reflection;
	
	[ManualUpdateAttribute()]
	[SqlTableAttribute()]
	public class TrlCore_SqlTable_NCOA : TrlCore_SqlTable
	{
		
		/// <summary>
		/// One static instance is shared by every object of this table class, and the StaticData
		/// override hands it to the base class.
		/// </summary>
		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

		/// <summary>
		/// Each backing field stays null until its property is first read; the property getter then
		/// creates and stores the descriptor.
		/// </summary>
		protected ExtCore_DescString _AddErr;
		protected ExtCore_DescString _City;
		protected ExtCore_DescString _CRRT;
		protected ExtCore_DescString _Dnc_flg;
		protected ExtCore_DescString _DPBC;
		protected ExtCore_DescString _FirstName;
		protected ExtCore_DescString _LastName;
		protected ExtCore_DescString _MailScore;
		protected ExtCore_DescString _MiddleName;
		protected ExtCore_DescString _MoveDate;
		protected ExtCore_DescString _MoveType;
		protected ExtCore_DescString _Name;
		protected ExtCore_DescString _Phone;
        protected ExtCore_DescString _Return_CD;
		protected ExtCore_DescString _State;
		protected ExtCore_DescString _Street;
		protected ExtCore_DescString _Street2;
		protected ExtCore_DescString _Suffix;
        protected ExtCore_DescString _VoterId; 
		protected ExtCore_DescString _ZipCode;

		/// <summary>
		/// These ids are passed to CreateDescString together with the column names below; here each
		/// column name equals the property name.
		/// </summary>
		public const int _ID_AddErr = 43608;
		public const int _ID_City = 42362;
		public const int _ID_CRRT = 43610;
		public const int _ID_Dnc_flg = 44390;
		public const int _ID_DPBC = 43609;
		public const int _ID_FirstName = 44903;
		public const int _ID_LastName = 44905;
		public const int _ID_MailScore = 43611;
		public const int _ID_MiddleName = 44904;
		public const int _ID_MoveDate = 43607;
		public const int _ID_MoveType = 43606;
		public const int _ID_Name = 42386;
		public const int _ID_Phone = 44389;
		public const int _ID_Return_CD = 43605;
		public const int _ID_State = 42387;
		public const int _ID_Street = 42385;
		public const int _ID_Street2 = 44907;
		public const int _ID_Suffix = 44906;
        public const int _ID_VoterId = 43603; 
		public const int _ID_ZipCode = 43604;

		/// <summary>
		/// Hides the base context with a typed view; the cast throws InvalidCastException if the
		/// base context is not a TrlCore_Context.
		/// </summary>
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}
		
		public override ExtCore.ExtCore_SqlTableStaticData StaticData
		{
			get { return _StaticData; }
		}

		public const string _CL_AddErr = "AddErr";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString AddErr
		{
			get
			{
				// The null check makes creation happen once per instance: the first read builds
				// the descriptor with column and display name both "AddErr" and length 50, and
				// later reads return that same object.
				if ((_AddErr == null)) {
					_AddErr = CreateDescString(_ID_AddErr, _CL_AddErr, _CL_AddErr, 50);
				}
				return _AddErr;
			}
		}
		
		public const string _CL_City = "City";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString City
		{
			get
			{
				if ((_City == null)) {
					_City = CreateDescString(_ID_City, _CL_City, _CL_City, 50);
				}
				return _City;
			}
		}

		public const string _CL_CRRT = "CRRT";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString CRRT
		{
			get
			{
				if ((_CRRT == null)) {
					_CRRT = CreateDescString(_ID_CRRT, _CL_CRRT, _CL_CRRT, 50);
				}
				return _CRRT;
			}
		}

		public const string _CL_Dnc_flg = "Dnc_flg";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString Dnc_flg
		{
			get
			{
				if ((_Dnc_flg == null)) {
					_Dnc_flg = CreateDescString(_ID_Dnc_flg, _CL_Dnc_flg, _CL_Dnc_flg, 50);
				}
				return _Dnc_flg;
			}
		}

		public const string _CL_DPBC = "DPBC";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString DPBC
		{
			get
			{
				if ((_DPBC == null)) {
					_DPBC = CreateDescString(_ID_DPBC, _CL_DPBC, _CL_DPBC, 50);
				}
				return _DPBC;
			}
		}

		public const string _CL_FirstName = "FirstName";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString FirstName
		{
			get
			{
				if ((_FirstName == null)) {
					_FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, _CL_FirstName, 50);
				}
				return _FirstName;
			}
		}

		public const string _CL_LastName = "LastName";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString LastName
		{
			get
			{
				if ((_LastName == null)) {
					_LastName = CreateDescString(_ID_LastName, _CL_LastName, _CL_LastName, 50);
				}
				return _LastName;
			}
		}

		public const string _CL_MailScore = "MailScore";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString MailScore
		{
			get
			{
				if ((_MailScore == null)) {
					_MailScore = CreateDescString(_ID_MailScore, _CL_MailScore, _CL_MailScore, 50);
				}
				return _MailScore;
			}
		}

		public const string _CL_MiddleName = "MiddleName";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString MiddleName
		{
			get
			{
				if ((_MiddleName == null)) {
					_MiddleName = CreateDescString(_ID_MiddleName, _CL_MiddleName, _CL_MiddleName, 50);
				}
				return _MiddleName;
			}
		}

		/// <summary>
		/// MoveDate is a string descriptor of length 50, not a date type, so move dates are read
		/// and written as text.
		/// </summary>
		public const string _CL_MoveDate = "MoveDate";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString MoveDate
		{
			get
			{
				if ((_MoveDate == null)) {
					_MoveDate = CreateDescString(_ID_MoveDate, _CL_MoveDate, _CL_MoveDate, 50);
				}
				return _MoveDate;
			}
		}

		public const string _CL_MoveType = "MoveType";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString MoveType
		{
			get
			{
				if ((_MoveType == null)) {
					_MoveType = CreateDescString(_ID_MoveType, _CL_MoveType, _CL_MoveType, 50);
				}
				return _MoveType;
			}
		}

		public const string _CL_Name = "Name";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString Name
		{
			get
			{
				if ((_Name == null)) {
					_Name = CreateDescString(_ID_Name, _CL_Name, _CL_Name, 50);
				}
				return _Name;
			}
		}

		public const string _CL_Phone = "Phone";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString Phone
		{
			get
			{
				if ((_Phone == null)) {
					_Phone = CreateDescString(_ID_Phone, _CL_Phone, _CL_Phone, 50);
				}
				return _Phone;
			}
		}

        public const string _CL_Return_CD = "Return_CD";
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Return_CD
        {
            get
            {
                if ((_Return_CD == null))
                {
                    _Return_CD = CreateDescString(_ID_Return_CD, _CL_Return_CD, _CL_Return_CD, 50);
                }
                return _Return_CD;
            }
        }

		public const string _CL_State = "State";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString State
		{
			get
			{
				if ((_State == null)) {
					_State = CreateDescString(_ID_State, _CL_State, _CL_State, 50);
				}
				return _State;
			}
		}
		
		public const string _CL_Street = "Street";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString Street
		{
			get
			{
				if ((_Street == null)) {
					_Street = CreateDescString(_ID_Street, _CL_Street, _CL_Street, 50);
				}
				return _Street;
			}
		}

		public const string _CL_Street2 = "Street2";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString Street2
		{
			get
			{
				if ((_Street2 == null)) {
					_Street2 = CreateDescString(_ID_Street2, _CL_Street2, _CL_Street2, 50);
				}
				return _Street2;
			}
		}

		public const string _CL_Suffix = "Suffix";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString Suffix
		{
			get
			{
				if ((_Suffix == null)) {
					_Suffix = CreateDescString(_ID_Suffix, _CL_Suffix, _CL_Suffix, 50);
				}
				return _Suffix;
			}
		}

        public const string _CL_VoterId = "VoterId";
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString VoterId
        {
            get
            {
                if ((_VoterId == null))
                {
                    _VoterId = CreateDescString(_ID_VoterId, _CL_VoterId, _CL_VoterId, 50);
                }
                return _VoterId;
            }
        }

		public const string _CL_ZipCode = "ZipCode";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString ZipCode
		{
			get
			{
				if ((_ZipCode == null)) {
					_ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, _CL_ZipCode, 50);
				}
				return _ZipCode;
			}
		}

		/// <summary>
		/// The four constructors differ only in which optional arguments they forward, a database
		/// and a select flag, and add no logic of their own.
		/// </summary>
		public TrlCore_SqlTable_NCOA(TrlCore_Context context) : 
				base(context)
		{
		}

		public TrlCore_SqlTable_NCOA(TrlCore_Context context, bool flgSelect) : 
				base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_NCOA(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
				base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_NCOA(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
				base(context, sqldatabase, flgSelect)
		{
		}

		/// <summary>
		/// Left empty: descriptors are not built up front here but by the lazy property getters
		/// above.
		/// </summary>
		public override void CreateDescriptors()
		{
		}
		
		/// <summary>
		/// Returns all public properties plus public and non-public instance fields; the protected
		/// backing fields are included, while the static _StaticData and the const ids and column
		/// names are not, because Static is not in the binding flags.
		/// </summary>
		[AutoUpdateAttribute()]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(
							BindingFlags.NonPublic
							| BindingFlags.Instance
							| BindingFlags.Public));
		}
		public override void SetTableInfo()
		{
			// The table name and the view name differ, so reads and writes can address different
			// objects.
			TableName = "MelissaDataNCOA";
			// Marks the table as external to the program's own schema.
			ExternalTable = true;
			TableId = 56436;
			ViewName = "MelissaNCOA";
			DisplayName = "Melissa NCOA Data";
			SymbolicName = "MelissaNCOAData";
			// False here, unlike the other tables in this namespace, which set TriggersSupplied to
			// true.
			TriggersSupplied = false;

			SkipExport = true;

			// Called after every table property above has been assigned, so any new table setting
			// belongs before this call.
			SqlInitialize();
		}
	}
}
