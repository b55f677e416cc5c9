/*
 * Describes a lookup table of contact frequencies, each row holding a description text and an
 * identity id. Load seeds nine rows with explicit ids, turning identity insert on around the
 * inserts and off again in a finally block. GetDescription renders a row as its text followed by
 * its id in brackets. The table is limited to the registered "License" database, and SetTableInfo
 * calls SqlInitialize once the names are set.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Reflection;

namespace TrlCore
	{
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_ContactFrequency : TrlCore_SqlTable
		{
		// ---------------
		// constructor(s)
		// ---------------
		public TrlCore_SqlTable_ContactFrequency(TrlCore_Context context) : base(context)
			{
			}

		public TrlCore_SqlTable_ContactFrequency(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
			{
			}

		public TrlCore_SqlTable_ContactFrequency(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
			{
			}

		public TrlCore_SqlTable_ContactFrequency(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
			{
			}

		// ----------------
		// Identifications
		// ----------------
		public new TrlCore_Context context => base.context as TrlCore_Context;

		// --------------
		// Static items
		// --------------
		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// A single static ExtCore_SqlTableStaticData object is shared by all instances of this
		/// table class.
		/// </summary>
		override public ExtCore_SqlTableStaticData StaticData => _StaticData;


		// ----------------
		// Column Objects
		// ----------------
		protected ExtCore_DescInteger _ContactFrequencyId;
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger ContactFrequencyId
			=> (_ContactFrequencyId) ??(
			   _ContactFrequencyId = CreateDescInteger_Identity(_ID_ContactFrequencyId, _CL_ContactFrequencyId, nameof(ContactFrequencyId)));

		protected ExtCore_DescString _ContactFrequencyDescription;
		[ColumnDescriptor]
		public ExtCore_DescString ContactFrequencyDescription
			=> (_ContactFrequencyDescription) ??(
			   _ContactFrequencyDescription = CreateDescString(_ID_ContactFrequencyDescription, _CL_ContactFrequencyDescription, nameof(ContactFrequencyDescription), 255));


		// ---------------
		// DECLARATIONS
		// ---------------
		public const int _ID_ContactFrequencyDescription =  47709;
		public const int _ID_ContactFrequencyId =  47710;
		public const string _CL_ContactFrequencyDescription = "CL047709";
		public const string _CL_ContactFrequencyId = "CL047710";


		// --------------------
		// Referenced tables
		// --------------------


		// ---------------------
		// Reflection Tasks
		// ---------------------
		[AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
			=> (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));


		// ---------------
		// Methods
		// ---------------
		override public void CreateDescriptors()
			{
			}

		override public void DefineConstraints()
			{
			// Descriptions must be unique, so each text given to Load_Detail has to differ from
			// the others.
			DefineConstraint_Unique(ContactFrequencyDescription);
			}

		/// <summary>
		/// The id is appended for display, for example "Weekly [47720]".
		/// </summary>
		override public string GetDescription()
			=> ContactFrequencyDescription.Text + " [" + ContactFrequencyId.Data.ToString() + "]";




		// -------
		// DEFAULT INDEX, ORDER, CONSTRAINTS
		// -------




		// -------
		// JOINS
		// -------




		// -------
		// LOAD
		// -------
		public override void Load(ExtCore_SqlConn sqlconn)
			{
			// Identity insert has to be on because Load_Detail writes ContactFrequencyId itself
			// rather than letting the database generate it.
			SetIdentityInsert(sqlconn, true);
			try
				{
				// The ids are fixed rather than sequential in insert order: "Every other day" gets
				// 47784, while its neighbours use 47719 and 47720.
				Load_Detail(sqlconn, "Daily", 47719);
				Load_Detail(sqlconn, "Every other day", 47784);
				Load_Detail(sqlconn, "Weekly", 47720);
				Load_Detail(sqlconn, "Every other week", 47721);
				Load_Detail(sqlconn, "Monthly", 47722);
				Load_Detail(sqlconn, "Every other month", 47723);
				Load_Detail(sqlconn, "Quarterly", 47724);
				Load_Detail(sqlconn, "Every six months", 47725);
				Load_Detail(sqlconn, "Yearly", 47726);
				}
			finally
				{
				// Because this sits in finally, identity insert is switched off even when an
				// insert throws partway through the list.
				SetIdentityInsert(sqlconn, false);
				}
			}

		public void Load_Detail(ExtCore_SqlConn sqlconn, string strDescription, int intContactFrequencyID)
		{
			// Each row starts with SqlInitialize before its two columns are set and the row is
			// inserted.
			SqlInitialize();
			ContactFrequencyDescription.Text = strDescription;
			ContactFrequencyId.Data = intContactFrequencyID;
			SqlInsert(sqlconn);
		}




		// -------
        // AUTO UPDATE 
		// -------
		[AutoUpdate]
		public override void RegisterTableReferences()
			{
			}

		// -------
		// FIXED SET
		// -------
		public override void SetTableInfo()
			{
			// As with the column constants, the table name is "TB" plus TableId padded to six
			// digits.
			TableName = "TB047708";
			TableId = 47708;
			ViewName = "viewContactFrequency";
			DisplayName = "ContactFrequency";
			SymbolicName = "ContactFrequency";
			TriggersSupplied = true;
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");
			SqlInitialize();
			}
		}

	}
