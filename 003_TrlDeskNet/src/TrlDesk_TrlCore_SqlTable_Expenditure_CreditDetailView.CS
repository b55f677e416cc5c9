using System.Reflection;
using ExtCore;
using TrlCore;
using System.Windows.Forms;
using System.Linq;

namespace TrlDeskNet
{
	[AutoUpdate]
	[SqlTable]
	public class 	TrlDesk_TrlCore_SqlTable_Expenditure_CreditDetailView : TrlCore_SqlTable
	{
		[DynamicColumnDescriptor]
		public ExtCore_DescInteger	ReferenceId;
		[DynamicColumnDescriptor]
		public ExtCore_DescDateTime	DateReference;
		[DynamicColumnDescriptor]
		public ExtCore_DescDecimal	Amount;
		[DynamicColumnDescriptor]
		public ExtCore_DescString	Description;
		[DynamicColumnDescriptor]
		public ExtCore_DescString	CheckNumber;
		[DynamicColumnDescriptor]
		public ExtCore_DescInteger	AccountId;
		[DynamicColumnDescriptor]
		public ExtCore_DescBool		CreditCardExpenditure;
		[DynamicColumnDescriptor]
		public ExtCore_DescInteger	CreditCardExpenditureInvoiceId;
		[DynamicColumnDescriptor]
		public ExtCore_DescInteger	PayeeId;
		[DynamicColumnDescriptor]
		public ExtCore_DescInteger	PaymentMethodTypeId;
		[DynamicColumnDescriptor]
		public ExtCore_DescString	Memo;
		[DynamicColumnDescriptor]
		public ExtCore_DescString	LastFirstCompany;
		[DynamicColumnDescriptor]
		public ExtCore_DescString	CreditViewType;
		private static readonly	ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public  new	TrlCore_Context		context{get{return(base.context);}}
		public override
		ExtCore_SqlTableStaticData StaticData {get {return(_StaticData);}}
		public
			TrlDesk_TrlCore_SqlTable_Expenditure_CreditDetailView(TrlCore_Context context)
			:base(context)
		{
		}
		//--------------------------------------------------------------------
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			return (this.GetType().GetProperties(),
				this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
		}
		//--------------------------------------------------------------------
		public override void 	SetTableInfo()
		{
			TableName			= "TB054040";
			TableId				= 54040; //unique within configuation
			ViewName			= "viewCreditDetailView";
			DisplayName			= "CreditDetailView";
			TriggersSupplied	= true;
			SqlInitialize();
		}
		//--------------------------------------------------------------------
		public override void	CreateDescriptors()
		{
			CreateDescBool_Include();
			ReferenceId				= CreateDescInteger(	1,	nameof(ReferenceId),			"ReferenceId");
			DateReference			= CreateDescDateTime(	2,	"DateReference",			"DateReference");
			Amount					= CreateDescDecimal(	3,	"Amount",					"Amount",2);
			Description				= CreateDescString(		4,	nameof(Description),		"Description",75,true,true);
			AccountId				= CreateDescInteger(	5,	"AccountId",				"AccountId");
			PaymentMethodTypeId		= CreateDescInteger(	6,	"PaymentMethodTypeId",		"PaymentMethodTypeId");
			CheckNumber				= CreateDescString(		7,	nameof(CheckNumber),		"CheckNumber",50,true);
			Memo					= CreateDescString(		8,	nameof(Memo),				"Memo",50,true,false);
			CreditCardExpenditure	= CreateDescBool(		9,	nameof(CreditCardExpenditure),	"CreditCardExpenditure");
			CreditCardExpenditureInvoiceId = CreateDescInteger(10,	"CreditCardExpenditureInvoiceId","CreditCardExpenditureInvoiceId");
			PayeeId					= CreateDescInteger(	11,	nameof(PayeeId),			"PayeeId");
			LastFirstCompany		= CreateDescString(		12,	nameof(LastFirstCompany),	"LastFirstCompany",250);
			CreditViewType			= CreateDescString(		13,	nameof(CreditViewType),		"CreditViewType",25);
		}
		//--------------------------------------------------------------------
		public override void 	SetSqlSelect_Where(ref string strSql)
		{
			strSql	= SelectRowsforInvoice_CCExpenditure(sqlparmlistWhere.SqlParms.First());
		}
		//--------------------------------------------------------------------
		public	string	SelectRowsforInvoice_CCExpenditure(ExtCore_SqlParm sqlparmInvoiceId)
		{
            strSql = NewUnionWork(sqlparmInvoiceId);
			return(strSql);
		}
        //--------------------------------------------------------------------
        private string NewUnionWork(ExtCore_SqlParm	 sqlparmInvoiceId)
        {
            TrlCore.TrlCore_SqlTable_ExpenditureRefund sqlrefund = new TrlCore_SqlTable_ExpenditureRefund(context);
            sqlrefund.SetTableInfo();
            TrlCore.TrlCore_SqlTable_Expenditure sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlexpenditure.SetTableInfo();
            TrlCore.TrlCore_SqlTable_Payee sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlpayee.SetTableInfo();
            string strWhereExpenditure = StringFromRelation(context, sqlexpenditure.CreditCardExpenditureInvoiceId,  //26 Jan 2021--added missing =
                "=", sqlparmInvoiceId.ParmName);
            string strWhereRefund = StringFromRelation(context, sqlrefund.CreditCardRefundExpenditureInvoiceId,//26 Jan 2021--added missing =
                "=", sqlparmInvoiceId.ParmName);
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.AppendLine("Select (1) as CreditDetailViewCL"+this.TableId.ToString("000000")+",  " +
                sqlexpenditure.ExpenditureId.Name + " as ReferenceId," + sqlexpenditure.ExpenditureDate.Name + " as DateReference,");
            strSql.AppendLine(sqlexpenditure.Amount.Name + " as Amount,");
            strSql.AppendLine(sqlexpenditure.Description.Name + " as Description," + sqlexpenditure.PaymentAccountId.Name + " as AccountId, "+sqlexpenditure.PaymentMethodTypeId.Name+" as PaymentMethodTypeId,");
            strSql.AppendLine(sqlexpenditure.CheckNumber.Name + " as CheckNumber," + sqlexpenditure.Memo.Name + " as Memo," + sqlexpenditure.CreditCardExpenditure.Name + 
                " as CreditCardExpenditure, "+sqlexpenditure.CreditCardExpenditureInvoiceId.Name+ " as CreditCardExpenditureInvoiceId,");
            strSql.AppendLine(sqlexpenditure.PayeeId.Name + " as PayeeId, (  LTRIM(" + sqlpayee.LastName.SqlColName + " +' '+ " + sqlpayee.FirstName.SqlColName + " + ' ' + " + 
                sqlpayee.CompanyName.SqlColName + ")) as LastFirstCompany, ");
            strSql.AppendLine("'Expenditure' as CreditViewType ");
            strSql.AppendLine("From AlrolorUser." + sqlexpenditure.TableName);
            strSql.AppendLine("Inner Join AlrolorUser." + sqlpayee.TableName + " ON " + sqlexpenditure.TableName + "." + sqlexpenditure.PayeeId.Name + "=" + 
                sqlpayee.TableName + "." + sqlpayee.PayeeId.Name);
            strSql.AppendLine("Where ("+strWhereExpenditure+")");
            strSql.AppendLine("UNION");//27Jan2021
            strSql.AppendLine("Select (1) as CreditDetailViewCL" + this.TableId.ToString("000000") + "," + sqlrefund.RefundId.Name +
                " as ReferenceId," + sqlrefund.Date.Name + " as DateReference,");
            strSql.AppendLine(sqlrefund.Amount.Name + " * -1 as Amount,");
            strSql.AppendLine(string.Format("{0} as Description,{1} as AccountId, '{2}' as PaymentMethodTypeId,", sqlrefund.Description.Name, sqlrefund.DepositAccountId.Name, 
                51433));
            strSql.AppendLine(sqlrefund.CheckNumber.Name + " as CheckNumber, 'refund on "+ sqlrefund.InvoiceId.Name + "' as Memo," + sqlrefund.CreditCardRefundExpenditure.Name + " as CreditCardExpenditure, " + sqlrefund.CreditCardRefundExpenditureInvoiceId.Name + " as CreditCardExpenditureInvoiceId,");
            strSql.AppendLine(sqlrefund.PayeeId.Name + " as PayeeId, ( LTRIM(" + sqlpayee.LastName.SqlColName + " + ' ' + " + sqlpayee.FirstName.SqlColName + " + ' ' + " + sqlpayee.CompanyName.SqlColName + "))  as LastFirstCompany, ");
            strSql.AppendLine("'Refund' as CreditViewType ");
            strSql.AppendLine("From AlrolorUser." + sqlrefund.TableName);
            strSql.AppendLine("Inner Join AlrolorUser." + sqlpayee.TableName + " ON " + sqlrefund.TableName + "." + sqlrefund.PayeeId.Name + "=" + sqlpayee.TableName + "." + sqlpayee.PayeeId.Name);
            strSql.AppendLine("Where (" + strWhereRefund + ")");
            strSql.AppendLine("Order by DateReference, ReferenceId");
            return strSql.ToString();
        }
    }
}
