using System.Reflection;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
	{
	/// <summary>
	/// One deduction row against an invoice. Each column is a descriptor built on first access and
	/// cached in its protected field.
	/// </summary>
	[AutoUpdate] [SqlTable] public class TrlCore_SqlTable_InvoiceDeduction: TrlCore_SqlTable
		{
		protected ExtCore_DescDateTime _DeductionDate;
		protected ExtCore_DescDecimal  _Amount;
		protected ExtCore_DescInteger  _ElectionId;
		protected ExtCore_DescInteger  _InvoiceDeductionId;
		protected ExtCore_DescInteger  _InvoiceId;
		protected ExtCore_DescString   _Description;

		/// <summary>
		/// Each _CL_ name is "CL" plus the matching _ID_ padded to six digits, so 51394 gives
		/// "CL051394". Change both together.
		/// </summary>
		public const int    _ID_Amount              = 51394;
		public const int    _ID_DeductionDate       = 51393;
		public const int    _ID_Description         = 51395;
		public const int    _ID_ElectionId          = 51396;
		public const int    _ID_InvoiceDeductionId  = 51391;
		public const int    _ID_InvoiceId           = 51392;
		public const string _CL_Amount              = "CL051394";
		public const string _CL_DeductionDate       = "CL051393";
		public const string _CL_Description         = "CL051395";
		public const string _CL_ElectionId          = "CL051396";
		public const string _CL_InvoiceDeductionId  = "CL051391";
		public const string _CL_InvoiceId           = "CL051392";

		public new TrlCore_Context context
		{ 
		get { return base.context; }
		}


		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
		public override ExtCore.ExtCore_SqlTableStaticData StaticData
		 {
		get { return _StaticData;}
		}

		[ExtCore.ColumnDescriptor] public ExtCore_DescDateTime DeductionDate
		{ get 
			{
			if (_DeductionDate == null)
				 _DeductionDate = CreateDescDateTime(_ID_DeductionDate, _CL_DeductionDate,	"DeductionDate");
			return _DeductionDate;
			}
		}

		[ExtCore.ColumnDescriptor] public ExtCore_DescDecimal Amount
		{ get 
			{
			if (_Amount == null)
				 _Amount = CreateDescDecimal(_ID_Amount, _CL_Amount,	"Amount", 2);
			return _Amount;
			}
		}

		[ExtCore.ColumnDescriptor] public ExtCore_DescInteger ElectionId
		{ get 
			{
			if (_ElectionId == null)
				 _ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId,	"ElectionId");
			return _ElectionId;
			}
		}

		[ExtCore.IdentityKey][ExtCore.ColumnDescriptor] public ExtCore_DescInteger InvoiceDeductionId
		{ get 
			{
			if (_InvoiceDeductionId == null)
				 _InvoiceDeductionId = CreateDescInteger_Identity(_ID_InvoiceDeductionId, _CL_InvoiceDeductionId,	"InvoiceDeductionId");
			return _InvoiceDeductionId;
			}
		}

		[ExtCore.ColumnDescriptor] public ExtCore_DescInteger InvoiceId
		{ get 
			{
			if (_InvoiceId == null)
				 _InvoiceId = CreateDescInteger(_ID_InvoiceId, _CL_InvoiceId,	"InvoiceId");
			return _InvoiceId;
			}
		}

		[ExtCore.ColumnDescriptor] public ExtCore_DescString Description
		{ get 
			{
			if (_Description == null)
				 _Description = CreateDescString(_ID_Description, _CL_Description,	"Description", 255);
			return _Description;
			}
		}


		public TrlCore_SqlTable_InvoiceDeduction(TrlCore_Context context) : base(context)
			{
			}

		public TrlCore_SqlTable_InvoiceDeduction(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
			{
			}

		public TrlCore_SqlTable_InvoiceDeduction(TrlCore_Context context,
																	 ExtCore.ExtCore_SqlDatabase sqldatabase)
					: base(context, sqldatabase)
			{
			}

		public TrlCore_SqlTable_InvoiceDeduction(TrlCore_Context context,
																	 ExtCore.ExtCore_SqlDatabase sqldatabase,
																	 bool flgSelect)
					: base(context, sqldatabase, flgSelect)
			{
			}

		public override void CreateDescriptors()
			{
			}

		public override void DefineConstraints()
			{
			// Ties ElectionId and InvoiceId to columns of other tables, named by their codes, so
			// each value must match a row there.
			DefineConstraint_Foreign(ElectionId,"TB010656","CL010653");
			DefineConstraint_Foreign(InvoiceId,"TB010978","CL010993");
			}

		public override void DefineIndexes()
			{
			// Both per-invoice methods below filter on InvoiceId, and this index serves them.
			DefineIndex(InvoiceId);
			}

		[ExtCore.AutoUpdate] protected override (System.Reflection.PropertyInfo[],
													System.Reflection.FieldInfo[]) GetReflectionInfo()
			{
			// Non-public instance fields are included so that the protected descriptor fields are
			// found.
			return (GetType().GetProperties(),
					GetType().GetFields(BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public));
			}

		public void LoadRowsForInvoice(ExtCore.ExtCore_SqlConn sqlconn, int intInvoiceId)
			{
			// The filter and order must be set before SqlLoad runs the query. Ordering by the
			// identity key keeps rows for one invoice in a stable order.
			AltWhere(InvoiceId, "=", intInvoiceId);
			SetOrder(InvoiceDeductionId);
			SqlLoad(sqlconn);
			}

		[ExtCore.AutoUpdate] public override void RegisterTableReferences()
			{
			}

		/// <summary>
		/// Builds the statement text without running it, with the invoice id as a parameter.
		/// SetSqlSelect comes after Where and the ordering so that strSql includes them.
		/// </summary>
		public string SelectRowsForInvoice(ExtCore.ExtCore_SqlParm sqlparmInvoiceId)
			{
			Where(InvoiceId, "=", sqlparmInvoiceId);
			SetDateSequenceOrder(DeductionDate, InvoiceDeductionId);
			SetSqlSelect();
			return strSql;
			}

		public override void SetTableInfo()
			{
			// Same pattern as the columns, so 51390 gives "TB051390". SqlInitialize comes last,
			// after every name is set.
			TableName                           = "TB051390";
			TableId                             = 51390;
			ViewName                            = "viewInvoiceDeduction";
			DisplayName                         = "Invoice Deduction";
			SymbolicName                        = "InvoiceDeduction";
			TriggersSupplied                    = true;
			SqlInitialize();
			}

		}

	}
