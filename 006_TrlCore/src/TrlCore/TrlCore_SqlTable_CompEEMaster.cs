/*
 * Describes one SQL table to the ExtCore framework. Each column is a descriptor property that is
 * built lazily on first access from a numeric id, a matching column-name constant and the
 * property's own name. SetTableInfo fixes the table's physical name, id, view and display names,
 * and then calls SqlInitialize. GetReflectionInfo supplies the base class with this type's
 * properties and instance fields, and CreateTableExtension attaches an extension through the
 * context's global registry. The table declares no constraints, joins or referenced tables of its
 * own.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Reflection;

namespace TrlCore
	{
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_CompEEMaster : TrlCore_SqlTable
		{
		// ---------------
		// constructor(s)
		// ---------------
		public TrlCore_SqlTable_CompEEMaster(TrlCore_Context context) : base(context)
			{
			}

		/// <summary>
		/// Every constructor overload passes its arguments unchanged to the base class, so
		/// selection and database choice are handled there.
		/// </summary>
		public TrlCore_SqlTable_CompEEMaster(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
			{
			}

		public TrlCore_SqlTable_CompEEMaster(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
			{
			}

		public TrlCore_SqlTable_CompEEMaster(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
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
		/// _StaticData is static, so a single ExtCore_SqlTableStaticData object is shared by every
		/// instance of this table class, while other table classes each hold their own.
		/// </summary>
		override public ExtCore_SqlTableStaticData StaticData => _StaticData;


		// ----------------
		// Column Objects
		// ----------------
		protected ExtCore_DescDateTime _HireDate;
		/// <summary>
		/// The ?? pattern creates the descriptor only when _HireDate is still null and then caches
		/// it in the protected field. Later reads return the same object, and CreateDescriptors can
		/// stay empty.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDateTime HireDate
			=> (_HireDate) ??(
			   _HireDate = CreateDescDateTime(_ID_HireDate, _CL_HireDate, nameof(HireDate)));

		protected ExtCore_DescInteger _CompEEMasterId;
		/// <summary>
		/// Only this column is built with CreateDescInteger_Identity and tagged IdentityKey, which
		/// makes it the table's identity column.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger CompEEMasterId
			=> (_CompEEMasterId) ??(
			   _CompEEMasterId = CreateDescInteger_Identity(_ID_CompEEMasterId, _CL_CompEEMasterId, nameof(CompEEMasterId)));

		protected ExtCore_DescInteger _EmpNumb;
		[ColumnDescriptor]
		public ExtCore_DescInteger EmpNumb
			=> (_EmpNumb) ??(
			   _EmpNumb = CreateDescInteger(_ID_EmpNumb, _CL_EmpNumb, nameof(EmpNumb)));

		protected ExtCore_DescString _Email;
		/// <summary>
		/// The last argument to CreateDescString is the column length: 100 here, then 25, 35, 15,
		/// 25, 10 and 75 for the other string columns.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString Email
			=> (_Email) ??(
			   _Email = CreateDescString(_ID_Email, _CL_Email, nameof(Email), 100));

		protected ExtCore_DescString _FirstName;
		[ColumnDescriptor]
		public ExtCore_DescString FirstName
			=> (_FirstName) ??(
			   _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, nameof(FirstName), 25));

		protected ExtCore_DescString _LastName;
		[ColumnDescriptor]
		public ExtCore_DescString LastName
			=> (_LastName) ??(
			   _LastName = CreateDescString(_ID_LastName, _CL_LastName, nameof(LastName), 35));

		protected ExtCore_DescString _MiddleName;
		[ColumnDescriptor]
		public ExtCore_DescString MiddleName
			{
			get
				{
				if (_MiddleName == null)
					{
					// MiddleName and SuffixName use a block getter so that NullAllowed can be set
					// once, immediately after creation. The other columns never set this flag.
					_MiddleName = CreateDescString(_ID_MiddleName, _CL_MiddleName, nameof(MiddleName), 15);
					_MiddleName.NullAllowed = true;
					}
				return _MiddleName;
				}
			}

		protected ExtCore_DescString _SSN;
		[ColumnDescriptor]
		public ExtCore_DescString SSN
			=> (_SSN) ??(
			   _SSN = CreateDescString(_ID_SSN, _CL_SSN, nameof(SSN), 25));

		protected ExtCore_DescString _SuffixName;
		[ColumnDescriptor]
		public ExtCore_DescString SuffixName
			{
			get
				{
				if (_SuffixName == null)
					{
					_SuffixName = CreateDescString(_ID_SuffixName, _CL_SuffixName, nameof(SuffixName), 10);
					_SuffixName.NullAllowed = true;
					}
				return _SuffixName;
				}
			}

		protected ExtCore_DescString _Supervisor;
		[ColumnDescriptor]
		public ExtCore_DescString Supervisor
			=> (_Supervisor) ??(
			   _Supervisor = CreateDescString(_ID_Supervisor, _CL_Supervisor, nameof(Supervisor), 75));


		// ---------------
		// DECLARATIONS
		// ---------------
		public const int _ID_CompEEMasterId =  44140;
		public const int _ID_Email =  44137;
		public const int _ID_EmpNumb =  44130;
		public const int _ID_FirstName =  44132;
		public const int _ID_HireDate =  44135;
		public const int _ID_LastName =  44131;
		public const int _ID_MiddleName =  44133;
		public const int _ID_SSN =  44129;
		public const int _ID_SuffixName =  44134;
		public const int _ID_Supervisor =  44136;
		/// <summary>
		/// Each CL constant is "CL" followed by the matching _ID value padded to six digits, for
		/// example 44140 gives "CL044140". The ID and CL values must stay paired.
		/// </summary>
		public const string _CL_CompEEMasterId = "CL044140";
		public const string _CL_Email = "CL044137";
		public const string _CL_EmpNumb = "CL044130";
		public const string _CL_FirstName = "CL044132";
		public const string _CL_HireDate = "CL044135";
		public const string _CL_LastName = "CL044131";
		public const string _CL_MiddleName = "CL044133";
		public const string _CL_SSN = "CL044129";
		public const string _CL_SuffixName = "CL044134";
		public const string _CL_Supervisor = "CL044136";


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

		override public void CreateTableExtension()
			{
			// The registry call runs only while _TableExtension is null, so repeated calls do not
			// ask the registry again once an extension exists.
			if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_CompEEMaster(this);
			}




		// -------
		// DEFAULT INDEX, ORDER, CONSTRAINTS
		// -------




		// -------
		// JOINS
		// -------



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
			// The table name follows the same pattern as the column names, "TB" plus TableId
			// padded to six digits (44138 gives "TB044138").
			TableName = "TB044138";
			TableId = 44138;
			ViewName = "viewCompEEPrimary";
			DisplayName = "Compensation Employee Primary";
			SymbolicName = "CompensationEmployeeMaster";
			TriggersSupplied = true;
			// SqlInitialize runs after all the table properties are set, so that it sees the final
			// names.
			SqlInitialize();
			}
		}

	}
