namespace TrlCore
{
	/// <summary>
	/// class descriptor for SqlTable TB053769.<br></br><br></br>
	/// GUID:fd4e5897-8b23-4dea-a3df-30f01560e30e<br></br>
	/// GUID:deb95dad-77f7-461b-a41f-760be3b918f7<br></br>
	/// GUID:6137c440-11a3-4cdd-b9e6-950b1473714d<br></br>
	/// </summary>
	[ExtCore.AutoUpdate]
	[ExtCore.SqlTable]
	public class TrlCore_SqlTable_SoftCreditType : TrlCore_SqlTable
	{
		protected ExtCore.ExtCore_DescInteger _SoftCreditTypeId;
		protected ExtCore.ExtCore_DescString _Description;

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
		/// <br>-Table name: "TB053769"</br>
		/// <br>-View name: "viewSoftCreditType"</br>
		/// <br>-Foreign key for this table: "SoftCreditTypeId"</br>
		/// <br>Key: identity(10000,1)</br>
		/// </summary>
		override public ExtCore.ExtCore_SqlTableStaticData StaticData
		{
			get { return _StaticData; }
		}

		/// <summary>
		/// This column's unique ID: "CL053770"
		/// </summary>
		public const int _ID_Description = 53770;

		/// <summary>
		/// This column's unique name: "CL053770"
		/// </summary>
		public const string _CL_Description = "CL053770";

		/// <summary>
		/// Column descriptor for column "Description".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="Description"; Type="nvarchar(255)"; NOT NULL;
		/// </summary>
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescString Description
		{
			get
			{
				if (this._Description == null)
				{
					this._Description = base.CreateDescString(_ID_Description, _CL_Description, "Description", 255);
					this._Description.RegisterLink();
				}
				return this._Description;
			}
		}

		/// <summary>
		/// This column's unique ID: "CL053771"
		/// </summary>
		public const int _ID_SoftCreditTypeId = 53771;

		/// <summary>
		/// This column's unique name: "CL053771"
		/// </summary>
		public const string _CL_SoftCreditTypeId = "CL053771";

		/// <summary>
		/// Column descriptor for column "SoftCreditTypeId".<br></br>
		/// 
		/// SQL type information for this column:<br></br>SqlColName="SoftCreditTypeId"; Type="int"; IDENTITY(10000,1); NOT NULL;<br></br>
		/// 
		/// </summary>
		[ExtCore.IdentityKey]
		[ExtCore.ColumnDescriptor]
		public ExtCore.ExtCore_DescInteger SoftCreditTypeId
		{
			get
			{
				if (this._SoftCreditTypeId == null)
				{
					this._SoftCreditTypeId = base.CreateDescInteger_Identity(_ID_SoftCreditTypeId, _CL_SoftCreditTypeId, "SoftCreditTypeId");
					this._SoftCreditTypeId.RegisterLink();
				}
				return this._SoftCreditTypeId;
			}
		}

		/// <summary>
		/// ctor
		/// </summary>
		public TrlCore_SqlTable_SoftCreditType(TrlCore_Context context)
			: base(context)
		{
		}

		/// <summary>
		/// ctor
		/// </summary>
		public TrlCore_SqlTable_SoftCreditType(TrlCore_Context context, bool flgSelect)
			:
		base(context, flgSelect)
		{
		}

		/// <summary>
		/// ctor
		/// </summary>
		public TrlCore_SqlTable_SoftCreditType(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
		}

		/// <summary>
		/// ctor
		/// </summary>
		public TrlCore_SqlTable_SoftCreditType(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
		}

		/// <summary>
		/// Optional override. Create any descriptors needed that 
		/// are not automatically created.
		/// </summary>
		override public void CreateDescriptors()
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
				this.context.global.TableExtensions.GetInstance_SoftCreditType(this);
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
			// No two soft credit types may share a Description. This also binds the fixed rows
			// written by Load.
			DefineConstraint_Unique(this.Description);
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
		/// Optional plug in override which is called by 
		/// TableSoftCreditType.Load().
		/// </summary>
		override public void Load(ExtCore.ExtCore_SqlConn sqlconn)
		{
			// Identity insert is switched on so the fixed ids 1 to 5 below are written into the
			// identity column as given, instead of being generated.
			this.SetIdentityInsert(sqlconn, true);
			try
			{
				/* CODEBLOCK START(3e226599-238c-494b-97a9-2726fda2490e) */
				this.Load_Detail(sqlconn, "In Honor Of", 1);
				this.Load_Detail(sqlconn, "In Memory Of", 2);
				this.Load_Detail(sqlconn, "Solicited", 3);
				this.Load_Detail(sqlconn, "Personal Web Page", 4);
				this.Load_Detail(sqlconn, "Gift", 5);
				
				/* CODEBLOCK END(3e226599-238c-494b-97a9-2726fda2490e) */
			}
			finally
			{
				// This sits in finally so identity insert is switched off even when one of the
				// inserts throws. Later inserts then get generated ids again.
				this.SetIdentityInsert(sqlconn, false);
			}
		}

		/// <summary>
		/// Populate static row.
		/// </summary>
		public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn, string strDescription, int intSoftCreditTypeId)
		{
			this.SqlInitialize();
			this.Description.Text = strDescription;
			// The id is taken as given only because Load has identity insert switched on. Calling
			// this outside Load writes to an identity column without it.
			this.SoftCreditTypeId.Data = intSoftCreditTypeId;
			this.SqlInsert(sqlconn);
		}

		/// <summary>
		/// This override is called automatically before any joins.
		/// </summary>
		[ExtCore.AutoUpdate]
		override public void RegisterTableReferences()
		{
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
			base.TableName = "TB053769";
			base.TableId = 53769;
			base.ViewName = "viewSoftCreditType";
			base.DisplayName = "Soft Credit Type";
			base.SymbolicName = "SoftCreditType";
			// This must match IDENTITY(10000,1) on SoftCreditTypeId. Generated ids start at 10000,
			// clear of the fixed ids 1 to 5.
			base.SeedValue = 10000;
			base.TriggersSupplied = true;
			base.SqlInitialize();
		}
	}
}
