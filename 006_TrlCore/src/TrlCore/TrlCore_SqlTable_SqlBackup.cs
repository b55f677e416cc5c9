namespace TrlCore
{
	/// <summary>
	/// class descriptor for SqlTable TB057486.<br></br><br></br>
	/// GUID:262f483c-2cd5-4798-b8f4-bdc5720a5a15<br></br>
	/// GUID:203c0ad5-8a52-4f8a-b177-95e314f78567<br></br>
	/// GUID:d6c944fe-6335-4cbd-b045-188bd9651d50<br></br>
	/// </summary>
	[ExtCore.AutoUpdate]
	[ExtCore.SqlTable]
	public class TrlCore_SqlTable_SqlBackup : TrlCore_SqlTable
	{
		protected ExtCore.ExtCore_DescBool _BypassDeleteProtection;
		protected ExtCore.ExtCore_DescBool _Deleted;
		protected ExtCore.ExtCore_DescBool _ExistsOnMSSQL01;
		protected ExtCore.ExtCore_DescBool _ExistsOnMSSQL02;
		protected ExtCore.ExtCore_DescBool _ExistsOnVELRODOR;
		protected ExtCore.ExtCore_DescBool _ExistsOnVELRODOR_ExternalDisk1;
		protected ExtCore.ExtCore_DescBool _ExistsOnVELRODOR_ExternalDisk2;
		protected ExtCore.ExtCore_DescBool _ExistsOnVELRODOR_ExternalDisk3;
		protected ExtCore.ExtCore_DescBool _ExistsOnNAS;
		protected ExtCore.ExtCore_DescDateTime _DateUsedInPathName;
		protected ExtCore.ExtCore_DescDateTime _ValidationTime;
		protected ExtCore.ExtCore_DescInteger _SqlBackupTypeId;
		protected ExtCore.ExtCore_DescInteger _BaseSqlBackupId;
		protected ExtCore.ExtCore_DescInteger _DatabaseId;
		protected ExtCore.ExtCore_DescInteger _SqlBackupId;
		protected ExtCore.ExtCore_DescLong _ContactRecordCount;
		protected ExtCore.ExtCore_DescLong _FileLength;
		protected ExtCore.ExtCore_DescLong _UpdateHeaderCount;
		protected ExtCore.ExtCore_DescLong _UserUpdates;
		protected ExtCore.ExtCore_DescLong _ValidationValue;
		protected ExtCore.ExtCore_DescString _BackupFileName;

		/// <summary>
		/// Static data shared by all instances of this SqlTable.
		/// </summary>
		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

		/// <summary>
		/// context for this SqlTable instance
		/// </summary>
		new public TrlCore_Context context
		{
			get { return base.context; }
		}

		/// <summary>
		/// <br>-Table name: "TB057486"</br>
		/// <br>-View name: "viewSqlBackup"</br>
		/// <br>-Foreign key for this table: "SqlBackupId"</br>
		/// <br>Key: identity(10000,1)</br>
		/// </summary>
		override public ExtCore.ExtCore_SqlTableStaticData StaticData
		{
			get { return _StaticData; }
		}

		/// <summary>
		/// This column's unique ID: "CL057712"
		/// </summary>
		public const int _ID_BypassDeleteProtection = 57712;

		/// <summary>
		/// This column's unique name: "CL057712"
		/// </summary>
		public const string _CL_BypassDeleteProtection = "CL057712";

		/// <summary>
		/// Column descriptor for column "BypassDeleteProtection".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="BypassDeleteProtection"; Type="bit"; DEFAULT=((0)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescBool BypassDeleteProtection
		{
			get
			{
				if (this._BypassDeleteProtection == null)
				{
					// The SQL default is 0. A row inserted without setting this flag is stored as
					// false.
					this._BypassDeleteProtection = base.CreateDescBool(_ID_BypassDeleteProtection, _CL_BypassDeleteProtection, "BypassDeleteProtection");
				}
				return this._BypassDeleteProtection;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057527"
		/// </summary>
		public const int _ID_Deleted = 57527;

		/// <summary>
		/// This column's unique name: "CL057527"
		/// </summary>
		public const string _CL_Deleted = "CL057527";

		/// <summary>
		/// Column descriptor for column "Deleted".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="Deleted"; Type="bit"; DEFAULT=((0)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescBool Deleted
		{
			get
			{
				if (this._Deleted == null)
				{
					this._Deleted = base.CreateDescBool(_ID_Deleted, _CL_Deleted, "Deleted");
				}
				return this._Deleted;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057518"
		/// </summary>
		public const int _ID_ExistsOnMSSQL01 = 57518;

		/// <summary>
		/// This column's unique name: "CL057518"
		/// </summary>
		public const string _CL_ExistsOnMSSQL01 = "CL057518";

		/// <summary>
		/// Column descriptor for column "ExistsOnMSSQL01".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ExistsOnMSSQL01"; Type="bit"; DEFAULT=((0)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescBool ExistsOnMSSQL01
		{
			get
			{
				if (this._ExistsOnMSSQL01 == null)
				{
					// Each ExistsOn flag defaults to 0 in SQL. A new row records no copy at that
					// location until its flag is set.
					this._ExistsOnMSSQL01 = base.CreateDescBool(_ID_ExistsOnMSSQL01, _CL_ExistsOnMSSQL01, "ExistsOnMSSQL01");
				}
				return this._ExistsOnMSSQL01;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057519"
		/// </summary>
		public const int _ID_ExistsOnMSSQL02 = 57519;

		/// <summary>
		/// This column's unique name: "CL057519"
		/// </summary>
		public const string _CL_ExistsOnMSSQL02 = "CL057519";

		/// <summary>
		/// Column descriptor for column "ExistsOnMSSQL02".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ExistsOnMSSQL02"; Type="bit"; DEFAULT=((0)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescBool ExistsOnMSSQL02
		{
			get
			{
				if (this._ExistsOnMSSQL02 == null)
				{
					this._ExistsOnMSSQL02 = base.CreateDescBool(_ID_ExistsOnMSSQL02, _CL_ExistsOnMSSQL02, "ExistsOnMSSQL02");
				}
				return this._ExistsOnMSSQL02;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057521"
		/// </summary>
		public const int _ID_ExistsOnVELRODOR = 57521;

		/// <summary>
		/// This column's unique name: "CL057521"
		/// </summary>
		public const string _CL_ExistsOnVELRODOR = "CL057521";

		/// <summary>
		/// Column descriptor for column "ExistsOnVELRODOR".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ExistsOnVELRODOR"; Type="bit"; DEFAULT=((0)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescBool ExistsOnVELRODOR
		{
			get
			{
				if (this._ExistsOnVELRODOR == null)
				{
					this._ExistsOnVELRODOR = base.CreateDescBool(_ID_ExistsOnVELRODOR, _CL_ExistsOnVELRODOR, "ExistsOnVELRODOR");
				}
				return this._ExistsOnVELRODOR;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057520"
		/// </summary>
		public const int _ID_ExistsOnVELRODOR_ExternalDisk1 = 57520;

		/// <summary>
		/// This column's unique name: "CL057520"
		/// </summary>
		public const string _CL_ExistsOnVELRODOR_ExternalDisk1 = "CL057520";

		/// <summary>
		/// Column descriptor for column "ExistsOnVELRODOR_ExternalDisk1".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ExistsOnVELRODOR_ExternalDisk1"; Type="bit"; DEFAULT=((0)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescBool ExistsOnVELRODOR_ExternalDisk1
		{
			get
			{
				if (this._ExistsOnVELRODOR_ExternalDisk1 == null)
				{
					this._ExistsOnVELRODOR_ExternalDisk1 = base.CreateDescBool(_ID_ExistsOnVELRODOR_ExternalDisk1, _CL_ExistsOnVELRODOR_ExternalDisk1, "ExistsOnVELRODOR_ExternalDisk1");
				}
				return this._ExistsOnVELRODOR_ExternalDisk1;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057525"
		/// </summary>
		public const int _ID_ExistsOnVELRODOR_ExternalDisk2 = 57525;

		/// <summary>
		/// This column's unique name: "CL057525"
		/// </summary>
		public const string _CL_ExistsOnVELRODOR_ExternalDisk2 = "CL057525";

		/// <summary>
		/// Column descriptor for column "ExistsOnVELRODOR_ExternalDisk2".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ExistsOnVELRODOR_ExternalDisk2"; Type="bit"; DEFAULT=((0)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescBool ExistsOnVELRODOR_ExternalDisk2
		{
			get
			{
				if (this._ExistsOnVELRODOR_ExternalDisk2 == null)
				{
					this._ExistsOnVELRODOR_ExternalDisk2 = base.CreateDescBool(_ID_ExistsOnVELRODOR_ExternalDisk2, _CL_ExistsOnVELRODOR_ExternalDisk2, "ExistsOnVELRODOR_ExternalDisk2");
				}
				return this._ExistsOnVELRODOR_ExternalDisk2;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057526"
		/// </summary>
		public const int _ID_ExistsOnVELRODOR_ExternalDisk3 = 57526;

		/// <summary>
		/// This column's unique name: "CL057526"
		/// </summary>
		public const string _CL_ExistsOnVELRODOR_ExternalDisk3 = "CL057526";

		/// <summary>
		/// Column descriptor for column "ExistsOnVELRODOR_ExternalDisk3".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ExistsOnVELRODOR_ExternalDisk3"; Type="bit"; DEFAULT=((0)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescBool ExistsOnVELRODOR_ExternalDisk3
		{
			get
			{
				if (this._ExistsOnVELRODOR_ExternalDisk3 == null)
				{
					this._ExistsOnVELRODOR_ExternalDisk3 = base.CreateDescBool(_ID_ExistsOnVELRODOR_ExternalDisk3, _CL_ExistsOnVELRODOR_ExternalDisk3, "ExistsOnVELRODOR_ExternalDisk3");
				}
				return this._ExistsOnVELRODOR_ExternalDisk3;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057529"
		/// </summary>
		public const int _ID_ExistsOnNAS = 57529;

		/// <summary>
		/// This column's unique name: "CL057529"
		/// </summary>
		public const string _CL_ExistsOnNAS = "CL057529";

		/// <summary>
		/// Column descriptor for column "ExistsOnNAS".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ExistsOnNAS"; Type="bit"; DEFAULT=((0)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescBool ExistsOnNAS
		{
			get
			{
				if (this._ExistsOnNAS == null)
				{
					this._ExistsOnNAS = base.CreateDescBool(_ID_ExistsOnNAS, _CL_ExistsOnNAS, "ExistsOnNAS");
				}
				return this._ExistsOnNAS;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057492"
		/// </summary>
		public const int _ID_DateUsedInPathName = 57492;

		/// <summary>
		/// This column's unique name: "CL057492"
		/// </summary>
		public const string _CL_DateUsedInPathName = "CL057492";

		/// <summary>
		/// Column descriptor for column "DateUsedInPathName".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="DateUsedInPathName"; Type="datetime"; DEFAULT=((01/01/1990)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescDateTime DateUsedInPathName
		{
			get
			{
				if (this._DateUsedInPathName == null)
				{
					// With DatabaseId this column forms a unique key (see DefineConstraints). The
					// SQL default is 01/01/1990, so two rows for one database that both leave it
					// unset collide on that key.
					this._DateUsedInPathName = base.CreateDescDateTime(_ID_DateUsedInPathName, _CL_DateUsedInPathName, "DateUsedInPathName");
					this._DateUsedInPathName.LargeDateTime = true;
				}
				return this._DateUsedInPathName;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057515"
		/// </summary>
		public const int _ID_ValidationTime = 57515;

		/// <summary>
		/// This column's unique name: "CL057515"
		/// </summary>
		public const string _CL_ValidationTime = "CL057515";

		/// <summary>
		/// Column descriptor for column "ValidationTime".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ValidationTime"; Type="datetime"; NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescDateTime ValidationTime
		{
			get
			{
				if (this._ValidationTime == null)
				{
					this._ValidationTime = base.CreateDescDateTime(_ID_ValidationTime, _CL_ValidationTime, "ValidationTime");
					this._ValidationTime.LargeDateTime = true;
				}
				return this._ValidationTime;
			}
		}

		/// <summary>
		/// An embedded static table descriptor.
		/// </summary>
		public TrlCore_SqlTable_SqlBackupType sqlbackuptype
		{
			get;
			set;
		}

		/// <summary>
		/// This column's unique ID: "CL057489"
		/// </summary>
		public const int _ID_SqlBackupTypeId = 57489;

		/// <summary>
		/// This column's unique name: "CL057489"
		/// </summary>
		public const string _CL_SqlBackupTypeId = "CL057489";

		/// <summary>
		/// Column descriptor for column "SqlBackupTypeId".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="SqlBackupTypeId"; Type="int"; NOT NULL;<br></br>
		/// 
		/// Linkage with other tables:<br></br>
		/// Referenced foreign key:<br></br>
		/// SQL type information for referenced column:<br></br><br></br>SqlColName="SqlBackupTypeId"; Type="int"; IDENTITY(10000,1); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescInteger SqlBackupTypeId
		{
			get
			{
				if (this._SqlBackupTypeId == null)
				{
					// This must match an existing row in the table named in DefineConstraints. It
					// is also the link column for Join_SqlBackupType.
					this._SqlBackupTypeId = base.CreateDescInteger(_ID_SqlBackupTypeId, _CL_SqlBackupTypeId, "SqlBackupTypeId");
				}
				return this._SqlBackupTypeId;
			}
		}

		/// <summary>
		/// An embedded static table descriptor.
		/// </summary>
		public TrlCore_SqlTable_MetaDatabase sqlmetadatabase
		{
			get;
			set;
		}

		/// <summary>
		/// This column's unique ID: "CL057538"
		/// </summary>
		public const int _ID_BaseSqlBackupId = 57538;

		/// <summary>
		/// This column's unique name: "CL057538"
		/// </summary>
		public const string _CL_BaseSqlBackupId = "CL057538";

		/// <summary>
		/// Column descriptor for column "BaseSqlBackupId".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="BaseSqlBackupId"; Type="int"; NULL;<br></br>
		/// 
		/// Linkage with other tables:<br></br>
		/// Referenced foreign key:<br></br>
		/// SQL type information for referenced column:<br></br><br></br>SqlColName="SqlBackupId"; Type="int"; IDENTITY(10000,1); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescInteger BaseSqlBackupId
		{
			get
			{
				if (this._BaseSqlBackupId == null)
				{
					this._BaseSqlBackupId = base.CreateDescInteger(_ID_BaseSqlBackupId, _CL_BaseSqlBackupId, "BaseSqlBackupId");
					// This is the only nullable column here; null means the row names no base
					// backup. When set, it must equal an existing SqlBackupId in this same table,
					// because of the self-referencing foreign key.
					this._BaseSqlBackupId.NullAllowed = true;
				}
				return this._BaseSqlBackupId;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057488"
		/// </summary>
		public const int _ID_DatabaseId = 57488;

		/// <summary>
		/// This column's unique name: "CL057488"
		/// </summary>
		public const string _CL_DatabaseId = "CL057488";

		/// <summary>
		/// Column descriptor for column "DatabaseId".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="DatabaseId"; Type="int"; NOT NULL;<br></br>
		/// 
		/// Linkage with other tables:<br></br>
		/// Referenced foreign key:<br></br>
		/// SQL type information for referenced column:<br></br><br></br>SqlColName="DatabaseId"; Type="int"; NOT NULL;<br></br>
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescInteger DatabaseId
		{
			get
			{
				if (this._DatabaseId == null)
				{
					// This must match a DatabaseId in the MetaDatabase table. It is also the link
					// column for Join_MetaDatabase and the leading part of the unique key with
					// DateUsedInPathName.
					this._DatabaseId = base.CreateDescInteger(_ID_DatabaseId, _CL_DatabaseId, "DatabaseId");
				}
				return this._DatabaseId;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057487"
		/// </summary>
		public const int _ID_SqlBackupId = 57487;

		/// <summary>
		/// This column's unique name: "CL057487"
		/// </summary>
		public const string _CL_SqlBackupId = "CL057487";

		/// <summary>
		/// Column descriptor for column "SqlBackupId".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="SqlBackupId"; Type="int"; IDENTITY(10000,1); NOT NULL;<br></br>
		/// 
		/// </summary>
		[ExtCore.IdentityKey]
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescInteger SqlBackupId
		{
			get
			{
				if (this._SqlBackupId == null)
				{
					// This is an identity column generated from 10000 in steps of 1. The first
					// inserted backup gets 10000 and the next gets 10001.
					this._SqlBackupId = base.CreateDescInteger_Identity(_ID_SqlBackupId, _CL_SqlBackupId, "SqlBackupId");
				}
				return this._SqlBackupId;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057517"
		/// </summary>
		public const int _ID_ContactRecordCount = 57517;

		/// <summary>
		/// This column's unique name: "CL057517"
		/// </summary>
		public const string _CL_ContactRecordCount = "CL057517";

		/// <summary>
		/// Column descriptor for column "ContactRecordCount".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ContactRecordCount"; Type="bigint"; NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescLong ContactRecordCount
		{
			get
			{
				if (this._ContactRecordCount == null)
				{
					this._ContactRecordCount = base.CreateDescLong(_ID_ContactRecordCount, _CL_ContactRecordCount, "ContactRecordCount");
				}
				return this._ContactRecordCount;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057530"
		/// </summary>
		public const int _ID_FileLength = 57530;

		/// <summary>
		/// This column's unique name: "CL057530"
		/// </summary>
		public const string _CL_FileLength = "CL057530";

		/// <summary>
		/// Column descriptor for column "FileLength".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="FileLength"; Type="bigint"; NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescLong FileLength
		{
			get
			{
				if (this._FileLength == null)
				{
					// The column is bigint, so a length above int.MaxValue (2147483647) still
					// fits.
					this._FileLength = base.CreateDescLong(_ID_FileLength, _CL_FileLength, "FileLength");
				}
				return this._FileLength;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057516"
		/// </summary>
		public const int _ID_UpdateHeaderCount = 57516;

		/// <summary>
		/// This column's unique name: "CL057516"
		/// </summary>
		public const string _CL_UpdateHeaderCount = "CL057516";

		/// <summary>
		/// Column descriptor for column "UpdateHeaderCount".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="UpdateHeaderCount"; Type="bigint"; NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescLong UpdateHeaderCount
		{
			get
			{
				if (this._UpdateHeaderCount == null)
				{
					this._UpdateHeaderCount = base.CreateDescLong(_ID_UpdateHeaderCount, _CL_UpdateHeaderCount, "UpdateHeaderCount");
				}
				return this._UpdateHeaderCount;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057490"
		/// </summary>
		public const int _ID_UserUpdates = 57490;

		/// <summary>
		/// This column's unique name: "CL057490"
		/// </summary>
		public const string _CL_UserUpdates = "CL057490";

		/// <summary>
		/// Column descriptor for column "UserUpdates".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="UserUpdates"; Type="bigint"; NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescLong UserUpdates
		{
			get
			{
				if (this._UserUpdates == null)
				{
					this._UserUpdates = base.CreateDescLong(_ID_UserUpdates, _CL_UserUpdates, "UserUpdates");
				}
				return this._UserUpdates;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057531"
		/// </summary>
		public const int _ID_ValidationValue = 57531;

		/// <summary>
		/// This column's unique name: "CL057531"
		/// </summary>
		public const string _CL_ValidationValue = "CL057531";

		/// <summary>
		/// Column descriptor for column "ValidationValue".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="ValidationValue"; Type="bigint"; DEFAULT=((2147483650)); NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescLong ValidationValue
		{
			get
			{
				if (this._ValidationValue == null)
				{
					// The SQL default 2147483650 is 3 more than int.MaxValue (2147483647). This
					// column must stay bigint and long, because as int its own default could not
					// be stored.
					this._ValidationValue = base.CreateDescLong(_ID_ValidationValue, _CL_ValidationValue, "ValidationValue");
				}
				return this._ValidationValue;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL057491"
		/// </summary>
		public const int _ID_BackupFileName = 57491;

		/// <summary>
		/// This column's unique name: "CL057491"
		/// </summary>
		public const string _CL_BackupFileName = "CL057491";

		/// <summary>
		/// Column descriptor for column "BackupFileName".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="BackupFileName"; Type="nvarchar(255)"; NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescString BackupFileName
		{
			get
			{
				if (this._BackupFileName == null)
				{
					this._BackupFileName = base.CreateDescString(_ID_BackupFileName, _CL_BackupFileName, "BackupFileName", 255);
				}
				return this._BackupFileName;
			}
		}

		/// <summary>
		/// ctor
		/// </summary>
		public TrlCore_SqlTable_SqlBackup(TrlCore_Context context)
			: base(context)
		{
		}

		/// <summary>
		/// ctor
		/// </summary>
		public TrlCore_SqlTable_SqlBackup(TrlCore_Context context, bool flgSelect)
			:
		base(context, flgSelect)
		{
		}

		/// <summary>
		/// ctor
		/// </summary>
		public TrlCore_SqlTable_SqlBackup(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
		}

		/// <summary>
		/// ctor
		/// </summary>
		public TrlCore_SqlTable_SqlBackup(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
		}

		/// <summary>
		/// Creates the seed table extension descriptor.
		/// Descriptor which supports dynamic creation of table extensions.
		/// </summary>
		override public void CreateTableExtension()
		{
			if (this._TableExtension == null)
			{
				this.context.global.TableExtensions.GetInstance_SqlBackup(this);
			}
		}

		/// <summary>
		/// Add constraints (indices) which are necessary to enhance performance
		/// and to enforce referential integrity.
		///
		/// Primary constraints are defined by default based on the TableDefinition.xml file. 
		/// These primary constraints regard primary and foreign keys. Operating
		/// from the information in that file means a lot of work is done for you
		/// automatically.
		/// </summary>
		override public void DefineConstraints()
		{
			// This is a self-reference: BaseSqlBackupId points at SqlBackupId in this same table.
			// A row can therefore only name a base backup that is already stored.
			DefineConstraint_Foreign(this.BaseSqlBackupId, "TB057486", TrlCore_SqlTable_SqlBackup._CL_SqlBackupId);
			DefineConstraint_Foreign(this.DatabaseId, ExtCore.ExtCore_TableNames.MetaDatabase, "CL008432");
			DefineConstraint_Foreign(this.SqlBackupTypeId, "TB057500", "CL057498");
			
			// At most one backup may exist per database per DateUsedInPathName. A second insert
			// with the same pair fails.
			DefineConstraint_Unique(this.DatabaseId, this.DateUsedInPathName);
		}

		/// <summary>
		/// Optional override. Definition of useful indices to be used in
		/// browsing tables.
		/// </summary>
		override public void DefineIndexes()
		{
			// Each index ends with SqlBackupId, the unique identity key. Every index key is
			// therefore unique, and rows sharing a leading value are ordered by id.
			this.DefineIndex(this.DatabaseId, this.SqlBackupId);
			this.DefineIndex(this.BaseSqlBackupId, this.SqlBackupId);
			this.DefineIndex(this.DateUsedInPathName, this.SqlBackupId);
			
		}

		/// <summary>
		/// Helper function for SetFields()
		/// </summary>
		[ExtCore.AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
		}

		/// <summary>
		/// This is a static table. Add an inner join with the table and 
		/// set the linking column to the column on the local table for
		/// the actual join operation.
		///
		/// SET THE LINKING COLUMN.
		/// </summary>
		[ExtCore.AutoUpdate]
		[ExtCore.JoinInner]
		[ExtCore.JoinLinkage("DatabaseId", "DatabaseId")]
		[ExtCore.JoinTableReference("sqlmetadatabase")]
		[ExtCore.JoinIdentity("SqlBackup_MetaDatabase")]
		public TrlCore_SqlTable_MetaDatabase Join_MetaDatabase()
		{
			// The join may be added only once per instance. A second call throws, because the
			// first call has already set sqlmetadatabase.
			if (this.sqlmetadatabase != null)
			{
				throw new ExtCore.ExtCore_Exception("redundant join request");
			}
			// The joined table shares this instance's context.
			this.sqlmetadatabase = new TrlCore_SqlTable_MetaDatabase(this.context);
			
			// The link uses the SqlColName reported by each DatabaseId descriptor on both sides,
			// so the join follows those descriptors' column names.
			this.Join(57494,
				this.sqlmetadatabase,
				this.DatabaseId.SqlColName,
				this.sqlmetadatabase.DatabaseId.SqlColName);
			
			
			return this.sqlmetadatabase;
		}

		/// <summary>
		/// This is a static table. Add an inner join with the table and 
		/// set the linking column to the column on the local table for
		/// the actual join operation.
		///
		/// SET THE LINKING COLUMN.
		/// </summary>
		[ExtCore.AutoUpdate]
		[ExtCore.JoinInner]
		[ExtCore.JoinLinkage("SqlBackupTypeId", "SqlBackupTypeId")]
		[ExtCore.JoinTableReference("sqlbackuptype")]
		[ExtCore.JoinIdentity("SqlBackup_SqlBackupType")]
		public TrlCore_SqlTable_SqlBackupType Join_SqlBackupType()
		{
			// The same once-only rule as Join_MetaDatabase applies here, checked through
			// sqlbackuptype.
			if (this.sqlbackuptype != null)
			{
				throw new ExtCore.ExtCore_Exception("redundant join request");
			}
			this.sqlbackuptype = new TrlCore_SqlTable_SqlBackupType(this.context);
			
			this.Join(57501,
				this.sqlbackuptype,
				this.SqlBackupTypeId.SqlColName,
				this.sqlbackuptype.SqlBackupTypeId.SqlColName);
			
			
			return this.sqlbackuptype;
		}

		/// <summary>
		/// This override is called automatically before any joins.
		/// </summary>
		[ExtCore.AutoUpdate]
		override public void RegisterTableReferences()
		{
		}

		/// <summary>
		/// Reset default SELECT ORDER BY for this SqlTable instance.
		/// </summary>
		override public void SetDefaultOrder()
		{
			// Ordering by the unique identity key gives a default order with no ties.
			this.SetOrder(this.SqlBackupId, 48683);
		}

		/// <summary>
		/// This is the name of the SQL table, the corresponding 
		/// TableID as specified in the TableDefinition.xml file 
		/// which was the source for automated table generation.
		/// <br></br><br></br>
		/// If the SQL table HAS special, implementation-specific 
		/// triggers, then TriggersSupplied = true.
		/// <br></br><br></br>
		/// If the SQL table is to be used only when connected to 
		/// one or more registered databases, and questioned when 
		/// not connected to any database, then SqlRegisteredDatabases 
		/// must be initialized with the list.
		/// </summary>
		override public void SetTableInfo()
		{
			base.TableName = "TB057486";
			base.TableId = 57486;
			base.ViewName = "viewSqlBackup";
			base.DisplayName = "SqlBackup";
			base.SymbolicName = "SqlBackup";
			base.TriggersSupplied = true;
			// The table is used only when connected to a registered database. "License" is the one
			// database registered for it.
			base.RegisteredDatabasesOnly = true;
			base.RegisterDatabase("License");
			base.SqlInitialize();
		}
	}
}
