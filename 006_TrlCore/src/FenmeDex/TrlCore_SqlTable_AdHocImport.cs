namespace TrlCore
{
	using ExtCore;
	using System.Data.SqlClient;

	/// <summary>
	/// No property here is marked IdentityKey, unlike AddressType, and nothing enables identity
	/// insert.
	/// </summary>
	[ManualUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_AdHocImport : TrlCore_SqlTable
	{
		#region ID properties
        /// <summary>
        /// Hides the base member with the FenmeDex-typed one. It returns the same object as
        /// base.context.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        #endregion
		#region Field descriptors variables
		protected ExtCore_DescString _ApartmentType;
		protected ExtCore_DescString _AptNumber;
		protected ExtCore_DescString _City;
		protected ExtCore_DescString _FirstName;
		protected ExtCore_DescString _FullPhone;
		protected ExtCore_DescString _House_Number;
		protected ExtCore_DescString _LastName;
		protected ExtCore_DescString _MailCity;
		protected ExtCore_DescString _MailState;
		protected ExtCore_DescString _MailStreet;
		protected ExtCore_DescString _MailStreet2;
		protected ExtCore_DescString _MailZipCode;
		protected ExtCore_DescString _MiddleName;
		protected ExtCore_DescString _OtherZip4;
		protected ExtCore_DescString _Phone10;
		protected ExtCore_DescString _State;
		protected ExtCore_DescString _StateVoterId;
		protected ExtCore_DescString _Street;
		protected ExtCore_DescString _Street_Designator;
		protected ExtCore_DescString _Street_Prefix;
		protected ExtCore_DescString _Street_Suffix_Dir;
		protected ExtCore_DescString _Street2;
		protected ExtCore_DescString _StreetName;
		protected ExtCore_DescString _Zip;
		protected ExtCore_DescString _Zip4;
		#endregion
		#region Field descriptors IDs - NOT statics!
		/// <summary>
		/// Field IDs run 46459 through 46483, directly after TableId 46458, and each is used once.
		/// A new column needs an ID not taken here.
		/// </summary>
		public const int _ID_ApartmentType = 46482;
		public const int _ID_AptNumber = 46483;
		public const int _ID_City = 46467;
		public const int _ID_FirstName = 46460;
		public const int _ID_FullPhone = 46463;
		public const int _ID_House_Number = 46477;
		public const int _ID_LastName = 46459;
		public const int _ID_MailCity = 46473;
		public const int _ID_MailState = 46474;
		public const int _ID_MailStreet = 46471;
		public const int _ID_MailStreet2 = 46472;
		public const int _ID_MailZipCode = 46475;
		public const int _ID_MiddleName = 46461;
		public const int _ID_OtherZip4 = 46476;
		public const int _ID_Phone10 = 46464;
		public const int _ID_State = 46468;
		public const int _ID_StateVoterId = 46462;
		public const int _ID_Street = 46465;
		public const int _ID_Street_Designator = 46480;
		public const int _ID_Street_Prefix = 46478;
		public const int _ID_Street_Suffix_Dir = 46481;
		public const int _ID_Street2 = 46466;
		public const int _ID_StreetName = 46479;
		public const int _ID_Zip = 46469;
		public const int _ID_Zip4 = 46470;
		#endregion
		#region Field descriptors names - NOT statics
		/// <summary>
		/// Unlike the coded "CL" names used by other tables, these are the literal column names of
		/// the import table, so each must match that table exactly. The same name is also passed as
		/// the descriptor's display name.
		/// </summary>
		public const string _CL_ApartmentType = "ApartmentType";
		public const string _CL_AptNumber = "AptNumber";
		public const string _CL_City = "City";
		public const string _CL_FirstName = "FirstName";
		public const string _CL_FullPhone = "FullPhone";
		public const string _CL_House_Number = "House_Number";
		public const string _CL_LastName = "LastName";
		public const string _CL_MailCity = "MailCity";
		public const string _CL_MailState = "MailState";
		public const string _CL_MailStreet = "MailStreet";
		public const string _CL_MailStreet2 = "MailStreet2";
		public const string _CL_MailZipCode = "MailZipCode";
		public const string _CL_MiddleName = "MiddleName";
		public const string _CL_OtherZip4 = "OtherZip4";
		public const string _CL_Phone10 = "Phone10";
		public const string _CL_State = "State";
		/// <summary>
		/// The column is spelled "StateVoterID" while the property and display name use
		/// "StateVoterId". Keep the column spelling as it is in the table.
		/// </summary>
		public const string _CL_StateVoterId = "StateVoterID";
		public const string _CL_Street = "Street";
		public const string _CL_Street_Designator = "Street_Designator";
		public const string _CL_Street_Prefix = "Street_Prefix";
		public const string _CL_Street_Suffix_Dir = "Street_Suffix_Dir";
		public const string _CL_Street2 = "Street2";
		public const string _CL_StreetName = "StreetName";
		public const string _CL_Zip = "Zip";
		public const string _CL_Zip4 = "Zip4";
		#endregion
		#region Field descriptors Getters and Setters - with object identities!
		/// <summary>
		/// Each getter creates its descriptor on first access and returns that same object
		/// afterwards, so callers can hold on to it and compare it by reference.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString ApartmentType
		{ 
			get 
			{ 
		    	if (_ApartmentType == null)
		    	{
		    		// Every column in this table is a string with a maximum length of 255,
		    		// including the phone, zip and house number fields.
		    		_ApartmentType = CreateDescString(_ID_ApartmentType, _CL_ApartmentType, _CL_ApartmentType, 255);
		    	}
		    	return _ApartmentType; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString AptNumber
		{ 
			get 
			{ 
		    	if (_AptNumber == null)
		    	{
		    		_AptNumber = CreateDescString(_ID_AptNumber, _CL_AptNumber, _CL_AptNumber, 255);
		    	}
		    	return _AptNumber; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString City
		{ 
			get 
			{ 
		    	if (_City == null)
		    	{
		    		_City = CreateDescString(_ID_City, _CL_City, _CL_City, 255);
		    	}
		    	return _City; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString FirstName
		{ 
			get 
			{ 
		    	if (_FirstName == null)
		    	{
		    		_FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, _CL_FirstName, 255);
		    	}
		    	return _FirstName; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString FullPhone
		{ 
			get 
			{ 
		    	if (_FullPhone == null)
		    	{
		    		_FullPhone = CreateDescString(_ID_FullPhone, _CL_FullPhone, _CL_FullPhone, 255);
		    	}
		    	return _FullPhone; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString House_Number
		{ 
			get 
			{ 
		    	if (_House_Number == null)
		    	{
		    		_House_Number = CreateDescString(_ID_House_Number, _CL_House_Number, _CL_House_Number, 255);
		    	}
		    	return _House_Number; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString LastName
		{ 
			get 
			{ 
		    	if (_LastName == null)
		    	{
		    		_LastName = CreateDescString(_ID_LastName, _CL_LastName, _CL_LastName, 255);
		    	}
		    	return _LastName; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString MailCity
		{ 
			get 
			{ 
		    	if (_MailCity == null)
		    	{
		    		_MailCity = CreateDescString(_ID_MailCity, _CL_MailCity, _CL_MailCity, 255);
		    	}
		    	return _MailCity; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString MailState
		{ 
			get 
			{ 
		    	if (_MailState == null)
		    	{
		    		_MailState = CreateDescString(_ID_MailState, _CL_MailState, _CL_MailState, 255);
		    	}
		    	return _MailState; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString MailStreet
		{ 
			get 
			{ 
		    	if (_MailStreet == null)
		    	{
		    		_MailStreet = CreateDescString(_ID_MailStreet, _CL_MailStreet, _CL_MailStreet, 255);
		    	}
		    	return _MailStreet; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString MailStreet2
		{ 
			get 
			{ 
		    	if (_MailStreet2 == null)
		    	{
		    		_MailStreet2 = CreateDescString(_ID_MailStreet2, _CL_MailStreet2, _CL_MailStreet2, 255);
		    	}
		    	return _MailStreet2; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString MailZipCode
		{ 
			get 
			{ 
		    	if (_MailZipCode == null)
		    	{
		    		_MailZipCode = CreateDescString(_ID_MailZipCode, _CL_MailZipCode, _CL_MailZipCode, 255);
		    	}
		    	return _MailZipCode; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString MiddleName
		{ 
			get 
			{ 
		    	if (_MiddleName == null)
		    	{
		    		_MiddleName = CreateDescString(_ID_MiddleName, _CL_MiddleName, _CL_MiddleName, 255);
		    	}
		    	return _MiddleName; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString OtherZip4
		{ 
			get 
			{ 
		    	if (_OtherZip4 == null)
		    	{
		    		_OtherZip4 = CreateDescString(_ID_OtherZip4, _CL_OtherZip4, _CL_OtherZip4, 255);
		    	}
		    	return _OtherZip4; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString Phone10
		{ 
			get 
			{ 
		    	if (_Phone10 == null)
		    	{
		    		_Phone10 = CreateDescString(_ID_Phone10, _CL_Phone10, _CL_Phone10, 255);
		    	}
		    	return _Phone10; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString State
		{ 
			get 
			{ 
		    	if (_State == null)
		    	{
		    		_State = CreateDescString(_ID_State, _CL_State, _CL_State, 255);
		    	}
		    	return _State; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString StateVoterId
		{ 
			get 
			{ 
		    	if (_StateVoterId == null)
		    	{
		    		_StateVoterId = CreateDescString(_ID_StateVoterId, _CL_StateVoterId, "StateVoterId", 255);
		    	}
		    	return _StateVoterId; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString Street
		{ 
			get 
			{ 
		    	if (_Street == null)
		    	{
		    		_Street = CreateDescString(_ID_Street, _CL_Street, _CL_Street, 255);
		    	}
		    	return _Street; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString Street_Designator
		{ 
			get 
			{ 
		    	if (_Street_Designator == null)
		    	{
		    		_Street_Designator = CreateDescString(_ID_Street_Designator, _CL_Street_Designator, _CL_Street_Designator, 255);
		    	}
		    	return _Street_Designator; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString Street_Prefix
		{ 
			get 
			{ 
		    	if (_Street_Prefix == null)
		    	{
		    		_Street_Prefix = CreateDescString(_ID_Street_Prefix, _CL_Street_Prefix, _CL_Street_Prefix, 255);
		    	}
		    	return _Street_Prefix; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString Street_Suffix_Dir
		{ 
			get 
			{ 
		    	if (_Street_Suffix_Dir == null)
		    	{
		    		_Street_Suffix_Dir = CreateDescString(_ID_Street_Suffix_Dir, _CL_Street_Suffix_Dir, _CL_Street_Suffix_Dir, 255);
		    	}
		    	return _Street_Suffix_Dir; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString Street2
		{ 
			get 
			{ 
		    	if (_Street2 == null)
		    	{
		    		_Street2 = CreateDescString(_ID_Street2, _CL_Street2, _CL_Street2, 255);
		    	}
		    	return _Street2; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString StreetName
		{ 
			get 
			{ 
		    	if (_StreetName == null)
		    	{
		    		_StreetName = CreateDescString(_ID_StreetName, _CL_StreetName, _CL_StreetName, 255);
		    	}
		    	return _StreetName; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString Zip
		{ 
			get 
			{ 
		    	if (_Zip == null)
		    	{
		    		_Zip = CreateDescString(_ID_Zip, _CL_Zip, _CL_Zip, 255);
		    	}
		    	return _Zip; 
		    } 
		}
		[ColumnDescriptor]
		public ExtCore_DescString Zip4
		{ 
			get 
			{ 
		    	if (_Zip4 == null)
		    	{
		    		_Zip4 = CreateDescString(_ID_Zip4, _CL_Zip4, _CL_Zip4, 255);
		    	}
		    	return _Zip4; 
		    } 
		}
		#endregion
		#region constructors
        public TrlCore_SqlTable_AdHocImport( TrlCore_Context context) : base( context) { }
        public TrlCore_SqlTable_AdHocImport( TrlCore_Context context, bool flgSelect) : base( context, flgSelect) { }
        public TrlCore_SqlTable_AdHocImport( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base( context, sqldatabase) {}
        public TrlCore_SqlTable_AdHocImport( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base( context, sqldatabase, flgSelect) { } 
        #endregion

		/// <summary>
		/// Nothing is built here because each descriptor is created lazily by its property getter.
		/// </summary>
		public override void CreateDescriptors()
		{
		}
		
		#region AutoUpdate
		[AutoUpdate]
		protected override ( 
			System.Reflection.PropertyInfo[],  
			System.Reflection.FieldInfo[]
		) GetReflectionInfo() {
			// Non-public instance fields are included so the protected descriptor backing fields
			// are reflected along with the public properties. base.GetType() still returns the
			// runtime type.
			return (
				base.GetType().GetProperties(), 
				base.GetType().GetFields(System.Reflection.BindingFlags.Public | 
											System.Reflection.BindingFlags.NonPublic | 
											System.Reflection.BindingFlags.Instance)
				);

		}
		#endregion
		
		public override void SetTableInfo()
		{
			TableName = "TPS_IL_LNL_Jul2010";
			ExternalTable = true;
			TableId = 46458; 
			ViewName = "viewAdHocImport";
			DisplayName = "AdHocImport";
			SymbolicName = "AdHocImport";
			// The import table declares no triggers, whereas AddressType sets this to true.
			TriggersSupplied = false;
			// This table is stored in a separate import database. The assignment comes before
			// SqlInitialize so initialization runs with that database already in place.
			sqldatabase = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, context.global.Settings.DBSource, 43612, "ImportDataBase"); 
			SqlInitialize();
		}


		/// <summary>
		/// Static, so a single StaticData instance is shared by every instance of this class.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
	}
}
