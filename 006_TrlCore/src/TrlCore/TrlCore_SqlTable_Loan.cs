/*
 * Describes the loan table TB011608 to the ExtCore SQL layer. Each column gets a typed descriptor
 * that its property builds on first use. Stored columns map to CL-prefixed names, while virtual
 * columns return SQL text built from the period fields datetimePeriodStart, datetimePeriodEnd and
 * datetimePeriodStartOfYear. Most of those virtual columns are CASE expressions over Amount or
 * correlated subqueries that sum TB011677 rows linked by CL011683 = LoanId, and the two balance
 * columns subtract those sums. Join methods attach the lender, account, committee and election
 * tables, each at most once. The Select methods add WHERE clauses and return the strSql that
 * SetSqlSelect leaves, and GetLenderID and IsGuarantors search rows already loaded into dtable.
 */
namespace TrlCore
{
[ExtCore.AutoUpdate]
[ExtCore.SqlTable]
public class TrlCore_SqlTable_Loan:TrlCore_SqlTable
	{
	/// <summary>
	/// A single static instance serves every Loan table object, so StaticData hands the base class
	/// the same ExtCore_SqlTableStaticData no matter which instance asks for it.
	/// </summary>
	private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData
		=new ExtCore.ExtCore_SqlTableStaticData();

	/// <summary>
	/// Joined tables. Each stays null until its join method runs. A non-null value is what makes a
	/// second call to that method throw "redundant join request". Only sqllender is filled by an
	/// inner join; sqlaccount, sqlcommittee and sqlelection come from the JoinOuter methods.
	/// </summary>
	public TrlCore_SqlTable_Account sqlaccount;
	public TrlCore_SqlTable_Committee sqlcommittee;
	public TrlCore_SqlTable_Election sqlelection;
	public TrlCore_SqlTable_Lender sqllender;
	/// <summary>
	/// Backing fields for the column descriptors. Each is null until its property getter first
	/// runs, and from then on it holds the one descriptor that property returns. GetReflectionInfo
	/// includes these protected fields because it requests non-public instance fields.
	/// </summary>
	protected ExtCore.ExtCore_DescBool _BankLoan;
	protected ExtCore.ExtCore_DescBool _Deposited;
	protected ExtCore.ExtCore_DescBool _FECMemoFlag;
	protected ExtCore.ExtCore_DescBool _Guarantors;
	protected ExtCore.ExtCore_DescBool _IncludeInDeposit;
	protected ExtCore.ExtCore_DescBool _InsufficientFundsFlag;
	protected ExtCore.ExtCore_DescBool _LineOfCredit;
	protected ExtCore.ExtCore_DescBool _LoanCollateralFutureReceipts;
	protected ExtCore.ExtCore_DescBool _LoanCollateralOther;
	protected ExtCore.ExtCore_DescBool _LoanCollateralPerfectedInterest;
	protected ExtCore.ExtCore_DescBool _LoanCollateralTraditional;
	protected ExtCore.ExtCore_DescBool _MiscFlag1;
	protected ExtCore.ExtCore_DescBool _MiscFlag2;
	protected ExtCore.ExtCore_DescBool _Paid;
	protected ExtCore.ExtCore_DescBool _Reported;
	protected ExtCore.ExtCore_DescBool _Restructured;
	protected ExtCore.ExtCore_DescDateTime _Date;
	protected ExtCore.ExtCore_DescDateTime _DateDue;
	protected ExtCore.ExtCore_DescDateTime _DepositDate;
	protected ExtCore.ExtCore_DescDateTime _MiscDateTime1;
	protected ExtCore.ExtCore_DescDateTime _MiscDateTime2;
	protected ExtCore.ExtCore_DescDateTime _RestructuredOriginalDate;
	protected ExtCore.ExtCore_DescDecimal _AllLoansAmountYearThruPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _Amount;
	protected ExtCore.ExtCore_DescDecimal _AmountBeforePeriod;
	protected ExtCore.ExtCore_DescDecimal _AmountThisPeriod;
	protected ExtCore.ExtCore_DescDecimal _AmountThruPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _Balance;
	protected ExtCore.ExtCore_DescDecimal _BalanceAtPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _BalanceAtPeriodStart;
	protected ExtCore.ExtCore_DescDecimal _ContributionsYearThruPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _InterestPaid;
	protected ExtCore.ExtCore_DescDecimal _InterestPaidBeforePeriod;
	protected ExtCore.ExtCore_DescDecimal _InterestPaidThisPeriod;
	protected ExtCore.ExtCore_DescDecimal _InterestPaidThruPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _InterestPaidYearThruPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _InterestRate;
	protected ExtCore.ExtCore_DescDecimal _LoanCollateralFutureReceiptsValue;
	protected ExtCore.ExtCore_DescDecimal _LoanCollateralTraditionalValue;
	protected ExtCore.ExtCore_DescDecimal _MiscDecimal1;
	protected ExtCore.ExtCore_DescDecimal _MiscDecimal2;
	protected ExtCore.ExtCore_DescDecimal _PrincipalForgiven;
	protected ExtCore.ExtCore_DescDecimal _PrincipalForgivenBeforePeriod;
	protected ExtCore.ExtCore_DescDecimal _PrincipalForgivenThisPeriod;
	protected ExtCore.ExtCore_DescDecimal _PrincipalForgivenThruPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _PrincipalForgivenYearThruPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _PrincipalPaid;
	protected ExtCore.ExtCore_DescDecimal _PrincipalPaidBeforePeriod;
	protected ExtCore.ExtCore_DescDecimal _PrincipalPaidThisPeriod;
	protected ExtCore.ExtCore_DescDecimal _PrincipalPaidThruPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _PrincipalPaidYearThruPeriodEnd;
	protected ExtCore.ExtCore_DescDecimal _TotalBeginPeriodInterestPayments;
	protected ExtCore.ExtCore_DescDecimal _TotalBeginPeriodPrincipalPayments;
	protected ExtCore.ExtCore_DescDecimal _TotalPayments;
	protected ExtCore.ExtCore_DescInteger _AccountFecTypeId;
	protected ExtCore.ExtCore_DescInteger _CommitteeId;
	protected ExtCore.ExtCore_DescInteger _DepositAccountId;
	protected ExtCore.ExtCore_DescInteger _DepositId;
	protected ExtCore.ExtCore_DescInteger _DepositSequence;
	protected ExtCore.ExtCore_DescInteger _ElectionId;
	protected ExtCore.ExtCore_DescInteger _LenderId;
	protected ExtCore.ExtCore_DescInteger _LoanCollateralAccountId;
	protected ExtCore.ExtCore_DescInteger _LoanCollateralTypeId;
	protected ExtCore.ExtCore_DescInteger _LoanId;
	protected ExtCore.ExtCore_DescInteger _TransactionId;
	protected ExtCore.ExtCore_DescString _CheckNumber;
	protected ExtCore.ExtCore_DescString _Description;
	protected ExtCore.ExtCore_DescString _LoanCollateralFutureReceiptsDescr;
	protected ExtCore.ExtCore_DescString _LoanCollateralTraditionalDescr;
	protected ExtCore.ExtCore_DescString _LoanRepaymentBasis;
	protected ExtCore.ExtCore_DescString _MemoText;
	protected ExtCore.ExtCore_DescString _MiscString1;
	//      Identifiers
	public const int _ID_AccountFecTypeId            =16092;
	/// <summary>
	/// Each _ID_ value is the number passed as the first argument to the matching Create call. The
	/// _CL_ column name below is "CL" followed by the same number padded to six digits, so 11609
	/// gives "CL011609". The two lists have to be changed together to keep that pairing.
	/// </summary>
	public const int _ID_AllLoansAmountYearThruPeriodEnd =45750;
	public const int _ID_Amount                      =11609;
	public const int _ID_AmountBeforePeriod          =45751;
	public const int _ID_AmountThisPeriod            =45752;
	public const int _ID_AmountThruPeriodEnd         =45753;
	public const int _ID_Balance                     =11610;
	public const int _ID_BalanceAtPeriodEnd          =45754;
	public const int _ID_BalanceAtPeriodStart        =45755;
	public const int _ID_BankLoan                    =11611;
	public const int _ID_CheckNumber                 =11612;
	public const int _ID_CommitteeId                 =49770;
	public const int _ID_ContributionsYearThruPeriodEnd =45830;
	public const int _ID_Date                        =11613;
	public const int _ID_DateDue                     =11614;
	public const int _ID_DepositAccountId            =11615;
	public const int _ID_DepositDate                 =11616;
	public const int _ID_Deposited                   =11617;
	public const int _ID_DepositId                   =16100;
	public const int _ID_DepositSequence             =16093;
	public const int _ID_Description                 =11618;
	public const int _ID_ElectionId                  =11619;
	public const int _ID_FECMemoFlag                 =51369;
	public const int _ID_Guarantors                  =11620;
	public const int _ID_IncludeInDeposit            =11621;
	public const int _ID_InsufficientFundsFlag       =11622;
	public const int _ID_InterestPaid                =43892;
	public const int _ID_InterestPaidBeforePeriod    =45756;
	public const int _ID_InterestPaidThisPeriod      =45757;
	public const int _ID_InterestPaidThruPeriodEnd   =45758;
	public const int _ID_InterestPaidYearThruPeriodEnd =45906;
	public const int _ID_InterestRate                =11623;
	public const int _ID_LenderId                    =11624;
	public const int _ID_LineOfCredit                =11625;
	public const int _ID_LoanCollateralAccountId     =11626;
	public const int _ID_LoanCollateralFutureReceipts =11627;
	public const int _ID_LoanCollateralFutureReceiptsDescr =11628;
	public const int _ID_LoanCollateralFutureReceiptsValue =11629;
	public const int _ID_LoanCollateralOther         =11630;
	public const int _ID_LoanCollateralPerfectedInterest =11631;
	public const int _ID_LoanCollateralTraditional   =11632;
	public const int _ID_LoanCollateralTraditionalDescr =11633;
	public const int _ID_LoanCollateralTraditionalValue =11634;
	public const int _ID_LoanCollateralTypeId        =11635;
	public const int _ID_LoanId                      =11636;
	public const int _ID_LoanRepaymentBasis          =11637;
	public const int _ID_MemoText                    =16091;
	public const int _ID_MiscDateTime1               =16098;
	public const int _ID_MiscDateTime2               =16099;
	public const int _ID_MiscDecimal1                =16096;
	public const int _ID_MiscDecimal2                =16097;
	public const int _ID_MiscFlag1                   =16094;
	public const int _ID_MiscFlag2                   =16095;
	public const int _ID_MiscString1                 =16090;
	public const int _ID_Paid                        =11638;
	public const int _ID_PrincipalForgiven           =45759;
	public const int _ID_PrincipalForgivenBeforePeriod =45760;
	public const int _ID_PrincipalForgivenThisPeriod =45761;
	public const int _ID_PrincipalForgivenThruPeriodEnd =45762;
	public const int _ID_PrincipalForgivenYearThruPeriodEnd =45907;
	public const int _ID_PrincipalPaid               =43887;
	public const int _ID_PrincipalPaidBeforePeriod   =45763;
	public const int _ID_PrincipalPaidThisPeriod     =45764;
	public const int _ID_PrincipalPaidThruPeriodEnd  =45765;
	public const int _ID_PrincipalPaidYearThruPeriodEnd =45908;
	public const int _ID_Reported                    =11639;
	public const int _ID_Restructured                =11640;
	public const int _ID_RestructuredOriginalDate    =11641;
	public const int _ID_TotalBeginPeriodInterestPayments =44411;
	public const int _ID_TotalBeginPeriodPrincipalPayments =43891;
	public const int _ID_TotalPayments               =43890;
	public const int _ID_TransactionId               =11642;
	//      Columns
	public const string _CL_AccountFecTypeId           ="CL016092";
	/// <summary>
	/// Physical column names. They feed the descriptors, the derivation SQL (for example the
	/// TB045766-prefixed columns in GetDerivation_AllLoansAmountYearThruPeriodEnd) and the order
	/// that SelectRowsForLender assigns to strOrder.
	/// </summary>
	public const string _CL_AllLoansAmountYearThruPeriodEnd="CL045750";
	public const string _CL_Amount                     ="CL011609";
	public const string _CL_AmountBeforePeriod         ="CL045751";
	public const string _CL_AmountThisPeriod           ="CL045752";
	public const string _CL_AmountThruPeriodEnd        ="CL045753";
	public const string _CL_Balance                    ="CL011610";
	public const string _CL_BalanceAtPeriodEnd         ="CL045754";
	public const string _CL_BalanceAtPeriodStart       ="CL045755";
	public const string _CL_BankLoan                   ="CL011611";
	public const string _CL_CheckNumber                ="CL011612";
	public const string _CL_CommitteeId                ="CL049770";
	public const string _CL_ContributionsYearThruPeriodEnd="CL045830";
	public const string _CL_Date                       ="CL011613";
	public const string _CL_DateDue                    ="CL011614";
	public const string _CL_DepositAccountId           ="CL011615";
	public const string _CL_DepositDate                ="CL011616";
	public const string _CL_Deposited                  ="CL011617";
	public const string _CL_DepositId                  ="CL016100";
	public const string _CL_DepositSequence            ="CL016093";
	public const string _CL_Description                ="CL011618";
	public const string _CL_ElectionId                 ="CL011619";
	public const string _CL_FECMemoFlag                ="CL051369";
	public const string _CL_Guarantors                 ="CL011620";
	public const string _CL_IncludeInDeposit           ="CL011621";
	public const string _CL_InsufficientFundsFlag      ="CL011622";
	public const string _CL_InterestPaid               ="CL043892";
	public const string _CL_InterestPaidBeforePeriod   ="CL045756";
	public const string _CL_InterestPaidThisPeriod     ="CL045757";
	public const string _CL_InterestPaidThruPeriodEnd  ="CL045758";
	public const string _CL_InterestPaidYearThruPeriodEnd="CL045906";
	public const string _CL_InterestRate               ="CL011623";
	public const string _CL_LenderId                   ="CL011624";
	public const string _CL_LineOfCredit               ="CL011625";
	public const string _CL_LoanCollateralAccountId    ="CL011626";
	public const string _CL_LoanCollateralFutureReceipts="CL011627";
	public const string _CL_LoanCollateralFutureReceiptsDescr="CL011628";
	public const string _CL_LoanCollateralFutureReceiptsValue="CL011629";
	public const string _CL_LoanCollateralOther        ="CL011630";
	public const string _CL_LoanCollateralPerfectedInterest="CL011631";
	public const string _CL_LoanCollateralTraditional  ="CL011632";
	public const string _CL_LoanCollateralTraditionalDescr="CL011633";
	public const string _CL_LoanCollateralTraditionalValue="CL011634";
	public const string _CL_LoanCollateralTypeId       ="CL011635";
	public const string _CL_LoanId                     ="CL011636";
	public const string _CL_LoanRepaymentBasis         ="CL011637";
	public const string _CL_MemoText                   ="CL016091";
	public const string _CL_MiscDateTime1              ="CL016098";
	public const string _CL_MiscDateTime2              ="CL016099";
	public const string _CL_MiscDecimal1               ="CL016096";
	public const string _CL_MiscDecimal2               ="CL016097";
	public const string _CL_MiscFlag1                  ="CL016094";
	public const string _CL_MiscFlag2                  ="CL016095";
	public const string _CL_MiscString1                ="CL016090";
	public const string _CL_Paid                       ="CL011638";
	public const string _CL_PrincipalForgiven          ="CL045759";
	public const string _CL_PrincipalForgivenBeforePeriod="CL045760";
	public const string _CL_PrincipalForgivenThisPeriod="CL045761";
	public const string _CL_PrincipalForgivenThruPeriodEnd="CL045762";
	public const string _CL_PrincipalForgivenYearThruPeriodEnd="CL045907";
	public const string _CL_PrincipalPaid              ="CL043887";
	public const string _CL_PrincipalPaidBeforePeriod  ="CL045763";
	public const string _CL_PrincipalPaidThisPeriod    ="CL045764";
	public const string _CL_PrincipalPaidThruPeriodEnd ="CL045765";
	public const string _CL_PrincipalPaidYearThruPeriodEnd="CL045908";
	public const string _CL_Reported                   ="CL011639";
	public const string _CL_Restructured               ="CL011640";
	public const string _CL_RestructuredOriginalDate   ="CL011641";
	public const string _CL_TotalBeginPeriodInterestPayments="CL044411";
	public const string _CL_TotalBeginPeriodPrincipalPayments="CL043891";
	public const string _CL_TotalPayments              ="CL043890";
	public const string _CL_TransactionId              ="CL011642";
	/// <summary>
	/// Re-exposes base.context under the TrlCore_Context type. Code in this class can then reach
	/// members such as UseQ and global.TableExtensions without a cast, and the object returned is
	/// the same one the base class holds.
	/// </summary>
	public new TrlCore_Context context
		{
		get { return(base.context); }
		}
	/// <summary>
	/// Returns the class-wide _StaticData, not a per-instance object.
	/// </summary>
	public override ExtCore.ExtCore_SqlTableStaticData StaticData
		{
		get { return(_StaticData); }
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool BankLoan
		{
		get
			{
			// This lazy pattern is shared by every descriptor property below. The first get builds
			// the descriptor from its _ID_ number, its _CL_ column name and its display name, and
			// later gets return the cached object, so an instance holds at most one descriptor per
			// column.
			if(_BankLoan==null)
				{
				_BankLoan=CreateDescBool(_ID_BankLoan,_CL_BankLoan,"BankLoan");
				}
			return(_BankLoan);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool Deposited
		{
		get
			{
			// SelectRowsForDeposit tests Deposited for false, alongside DepositId being null.
			if(_Deposited==null)
				{
				_Deposited=CreateDescBool(_ID_Deposited,_CL_Deposited,"Deposited");
				}
			return(_Deposited);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool FECMemoFlag
		{
		get
			{
			// The two-parameter SelectRowsForDeposit adds FECMemoFlag = false, so rows with this
			// flag set are left out of deposit candidates.
			if(_FECMemoFlag==null)
				{
				_FECMemoFlag=CreateDescBool(_ID_FECMemoFlag,_CL_FECMemoFlag,"FECMemoFlag");
				}
			return(_FECMemoFlag);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool Guarantors
		{
		get
			{
			if(_Guarantors==null)
				{
				// IsGuarantors reads this value back for the loan it finds in dtable.
				_Guarantors=CreateDescBool(_ID_Guarantors,_CL_Guarantors,"Guarantors");
				}
			return(_Guarantors);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool IncludeInDeposit
		{
		get
			{
			if(_IncludeInDeposit==null)
				{
				_IncludeInDeposit=CreateDescBool(_ID_IncludeInDeposit,_CL_IncludeInDeposit,
					"IncludeInDeposit");
				}
			return(_IncludeInDeposit);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool InsufficientFundsFlag
		{
		get
			{
			if(_InsufficientFundsFlag==null)
				{
				_InsufficientFundsFlag=CreateDescBool(_ID_InsufficientFundsFlag,
					_CL_InsufficientFundsFlag,"InsufficientFundsFlag");
				}
			return(_InsufficientFundsFlag);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool LineOfCredit
		{
		get
			{
			if(_LineOfCredit==null)
				{
				_LineOfCredit=CreateDescBool(_ID_LineOfCredit,_CL_LineOfCredit,"LineOfCredit");
				}
			return(_LineOfCredit);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool LoanCollateralFutureReceipts
		{
		get
			{
			if(_LoanCollateralFutureReceipts==null)
				{
				_LoanCollateralFutureReceipts=CreateDescBool(_ID_LoanCollateralFutureReceipts,
					_CL_LoanCollateralFutureReceipts,"LoanCollateralFutureReceipts");
				}
			return(_LoanCollateralFutureReceipts);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool LoanCollateralOther
		{
		get
			{
			if(_LoanCollateralOther==null)
				{
				_LoanCollateralOther=CreateDescBool(_ID_LoanCollateralOther,_CL_LoanCollateralOther,
					"LoanCollateralOther");
				}
			return(_LoanCollateralOther);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool LoanCollateralPerfectedInterest
		{
		get
			{
			if(_LoanCollateralPerfectedInterest==null)
				{
				_LoanCollateralPerfectedInterest=CreateDescBool(_ID_LoanCollateralPerfectedInterest,
					_CL_LoanCollateralPerfectedInterest,"LoanCollateralPerfectedInterest");
				}
			return(_LoanCollateralPerfectedInterest);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool LoanCollateralTraditional
		{
		get
			{
			if(_LoanCollateralTraditional==null)
				{
				_LoanCollateralTraditional=CreateDescBool(_ID_LoanCollateralTraditional,
					_CL_LoanCollateralTraditional,"LoanCollateralTraditional");
				}
			return(_LoanCollateralTraditional);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool MiscFlag1
		{
		get
			{
			if(_MiscFlag1==null)
				{
				_MiscFlag1=CreateDescBool(_ID_MiscFlag1,_CL_MiscFlag1,"MiscFlag1");
				}
			return(_MiscFlag1);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool MiscFlag2
		{
		get
			{
			if(_MiscFlag2==null)
				{
				_MiscFlag2=CreateDescBool(_ID_MiscFlag2,_CL_MiscFlag2,"MiscFlag2");
				}
			return(_MiscFlag2);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool Paid
		{
		get
			{
			if(_Paid==null)
				{
				_Paid=CreateDescBool(_ID_Paid,_CL_Paid,"Paid");
				}
			return(_Paid);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool Reported
		{
		get
			{
			if(_Reported==null)
				{
				_Reported=CreateDescBool(_ID_Reported,_CL_Reported,"Reported");
				}
			return(_Reported);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescBool Restructured
		{
		get
			{
			if(_Restructured==null)
				{
				_Restructured=CreateDescBool(_ID_Restructured,_CL_Restructured,"Restructured");
				}
			return(_Restructured);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDateTime Date
		{
		get
			{
			if(_Date==null)
				{
				// Date is the column every Amount period CASE tests against the period fields, and
				// both default orders put it first.
				_Date=CreateDescDateTime(_ID_Date,_CL_Date,"Date");
				}
			return(_Date);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDateTime DateDue
		{
		get
			{
			if(_DateDue==null)
				{
				_DateDue=CreateDescDateTime(_ID_DateDue,_CL_DateDue,"DateDue");
				}
			return(_DateDue);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDateTime DepositDate
		{
		get
			{
			if(_DepositDate==null)
				{
				_DepositDate=CreateDescDateTime(_ID_DepositDate,_CL_DepositDate,"DepositDate");
				}
			return(_DepositDate);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDateTime MiscDateTime1
		{
		get
			{
			if(_MiscDateTime1==null)
				{
				_MiscDateTime1=CreateDescDateTime(_ID_MiscDateTime1,_CL_MiscDateTime1,"MiscDateTime1")
					;
				}
			return(_MiscDateTime1);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDateTime MiscDateTime2
		{
		get
			{
			if(_MiscDateTime2==null)
				{
				_MiscDateTime2=CreateDescDateTime(_ID_MiscDateTime2,_CL_MiscDateTime2,"MiscDateTime2")
					;
				}
			return(_MiscDateTime2);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDateTime RestructuredOriginalDate
		{
		get
			{
			if(_RestructuredOriginalDate==null)
				{
				_RestructuredOriginalDate=CreateDescDateTime(_ID_RestructuredOriginalDate,
					_CL_RestructuredOriginalDate,"RestructuredOriginalDate");
				}
			return(_RestructuredOriginalDate);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal AllLoansAmountYearThruPeriodEnd
		{
		get
			{
			if(_AllLoansAmountYearThruPeriodEnd==null)
				{
				// The method itself is passed, not its result, so the subquery text is only built
				// when the delegate is invoked. It therefore reads datetimePeriodStartOfYear and
				// datetimePeriodEnd as they are at that moment, not as they were on the first get.
				// The same applies to every virtual column below.
				_AllLoansAmountYearThruPeriodEnd=CreateDescDecimal(_ID_AllLoansAmountYearThruPeriodEnd,
					_CL_AllLoansAmountYearThruPeriodEnd,"AllLoansAmountYearThruPeriodEnd",2,
					GetDerivation_AllLoansAmountYearThruPeriodEnd);
				// This is the only descriptor here flagged RequiresTableNameAs. Its derivation
				// throws when TableNameAs is null and context.UseQ is false.
				_AllLoansAmountYearThruPeriodEnd.RequiresTableNameAs=true;
				}
			return(_AllLoansAmountYearThruPeriodEnd);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal Amount
		{
		get
			{
			if(_Amount==null)
				{
				// Amount is stored. The three Amount period columns wrap Amount.SqlColName in CASE
				// expressions, so they need no subquery.
				_Amount=CreateDescDecimal(_ID_Amount,_CL_Amount,"Amount",2);
				}
			return(_Amount);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal AmountBeforePeriod
		{
		get
			{
			if(_AmountBeforePeriod==null)
				{
				_AmountBeforePeriod=CreateDescDecimal(_ID_AmountBeforePeriod,_CL_AmountBeforePeriod,
					"AmountBeforePeriod",2,GetDerivation_AmountBeforePeriod);
				}
			return(_AmountBeforePeriod);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal AmountThisPeriod
		{
		get
			{
			if(_AmountThisPeriod==null)
				{
				_AmountThisPeriod=CreateDescDecimal(_ID_AmountThisPeriod,_CL_AmountThisPeriod,
					"AmountThisPeriod",2,GetDerivation_AmountThisPeriod);
				}
			return(_AmountThisPeriod);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal AmountThruPeriodEnd
		{
		get
			{
			if(_AmountThruPeriodEnd==null)
				{
				_AmountThruPeriodEnd=CreateDescDecimal(_ID_AmountThruPeriodEnd,_CL_AmountThruPeriodEnd,
					"AmountThruPeriodEnd",2,GetDerivation_AmountThruPeriodEnd);
				}
			return(_AmountThruPeriodEnd);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal Balance
		{
		get
			{
			if(_Balance==null)
				{
				// Balance is a stored column. BalanceAtPeriodEnd and BalanceAtPeriodStart never
				// read it; they compute their values from Amount and the linked TB011677 sums.
				_Balance=CreateDescDecimal(_ID_Balance,_CL_Balance,"Balance",2);
				}
			return(_Balance);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal BalanceAtPeriodEnd
		{
		get
			{
			if(_BalanceAtPeriodEnd==null)
				{
				_BalanceAtPeriodEnd=CreateDescDecimal(_ID_BalanceAtPeriodEnd,_CL_BalanceAtPeriodEnd,
					"BalanceAtPeriodEnd",2,GetDerivation_BalanceAtPeriodEnd);
				}
			return(_BalanceAtPeriodEnd);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal BalanceAtPeriodStart
		{
		get
			{
			if(_BalanceAtPeriodStart==null)
				{
				// This column is built from the BeforePeriod derivations, so every part of it
				// stops at the day before datetimePeriodStart.
				_BalanceAtPeriodStart=CreateDescDecimal(_ID_BalanceAtPeriodStart,
					_CL_BalanceAtPeriodStart,"BalanceAtPeriodStart",2,
					GetDerivation_BalanceAtPeriodStart);
				}
			return(_BalanceAtPeriodStart);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal ContributionsYearThruPeriodEnd
		{
		get
			{
			if(_ContributionsYearThruPeriodEnd==null)
				{
				_ContributionsYearThruPeriodEnd=CreateDescDecimal(_ID_ContributionsYearThruPeriodEnd,
					_CL_ContributionsYearThruPeriodEnd,"ContributionsYearThruPeriodEnd",2,
					GetDerivation_ContributionsYearThruPeriodEnd);
				}
			return(_ContributionsYearThruPeriodEnd);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal InterestPaid
		{
		get
			{
			if(_InterestPaid==null)
				{
				// The all-time interest sum goes through GetSql_Sum with a CL016088 = 0 condition.
				// The period variants spell out the same subquery by hand.
				_InterestPaid=CreateDescDecimal(_ID_InterestPaid,_CL_InterestPaid,"InterestPaid",2,
					GetDerivation_InterestPaid);
				}
			return(_InterestPaid);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal InterestPaidBeforePeriod
		{
		get
			{
			if(_InterestPaidBeforePeriod==null)
				{
				_InterestPaidBeforePeriod=CreateDescDecimal(_ID_InterestPaidBeforePeriod,
					_CL_InterestPaidBeforePeriod,"InterestPaidBeforePeriod",2,
					GetDerivation_InterestPaidBeforePeriod);
				}
			return(_InterestPaidBeforePeriod);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal InterestPaidThisPeriod
		{
		get
			{
			if(_InterestPaidThisPeriod==null)
				{
				_InterestPaidThisPeriod=CreateDescDecimal(_ID_InterestPaidThisPeriod,
					_CL_InterestPaidThisPeriod,"InterestPaidThisPeriod",2,
					GetDerivation_InterestPaidThisPeriod);
				}
			return(_InterestPaidThisPeriod);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal InterestPaidThruPeriodEnd
		{
		get
			{
			if(_InterestPaidThruPeriodEnd==null)
				{
				_InterestPaidThruPeriodEnd=CreateDescDecimal(_ID_InterestPaidThruPeriodEnd,
					_CL_InterestPaidThruPeriodEnd,"InterestPaidThruPeriodEnd",2,
					GetDerivation_InterestPaidThruPeriodEnd);
				}
			return(_InterestPaidThruPeriodEnd);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal InterestPaidYearThruPeriodEnd
		{
		get
			{
			if(_InterestPaidYearThruPeriodEnd==null)
				{
				_InterestPaidYearThruPeriodEnd=CreateDescDecimal(_ID_InterestPaidYearThruPeriodEnd,
					_CL_InterestPaidYearThruPeriodEnd,"InterestPaidYearThruPeriodEnd",2,
					GetDerivation_InterestPaidYearThruPeriodEnd);
				}
			return(_InterestPaidYearThruPeriodEnd);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal InterestRate
		{
		get
			{
			if(_InterestRate==null)
				{
				// InterestRate passes 4 as the trailing argument, where the money columns pass 2.
				_InterestRate=CreateDescDecimal(_ID_InterestRate,_CL_InterestRate,"InterestRate",4);
				}
			return(_InterestRate);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal LoanCollateralFutureReceiptsValue
		{
		get
			{
			if(_LoanCollateralFutureReceiptsValue==null)
				{
				_LoanCollateralFutureReceiptsValue=CreateDescDecimal(_ID_LoanCollateralFutureReceiptsValue,
					_CL_LoanCollateralFutureReceiptsValue,"LoanCollateralFutureReceiptsValue",2);
				}
			return(_LoanCollateralFutureReceiptsValue);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal LoanCollateralTraditionalValue
		{
		get
			{
			if(_LoanCollateralTraditionalValue==null)
				{
				_LoanCollateralTraditionalValue=CreateDescDecimal(_ID_LoanCollateralTraditionalValue,
					_CL_LoanCollateralTraditionalValue,"LoanCollateralTraditionalValue",2);
				}
			return(_LoanCollateralTraditionalValue);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal MiscDecimal1
		{
		get
			{
			if(_MiscDecimal1==null)
				{
				_MiscDecimal1=CreateDescDecimal(_ID_MiscDecimal1,_CL_MiscDecimal1,"MiscDecimal1",2);
				}
			return(_MiscDecimal1);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal MiscDecimal2
		{
		get
			{
			if(_MiscDecimal2==null)
				{
				_MiscDecimal2=CreateDescDecimal(_ID_MiscDecimal2,_CL_MiscDecimal2,"MiscDecimal2",2);
				}
			return(_MiscDecimal2);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalForgiven
		{
		get
			{
			if(_PrincipalForgiven==null)
				{
				_PrincipalForgiven=CreateDescDecimal(_ID_PrincipalForgiven,_CL_PrincipalForgiven,
					"PrincipalForgiven",2,GetDerivation_PrincipalForgiven);
				}
			return(_PrincipalForgiven);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalForgivenBeforePeriod
		{
		get
			{
			if(_PrincipalForgivenBeforePeriod==null)
				{
				_PrincipalForgivenBeforePeriod=CreateDescDecimal(_ID_PrincipalForgivenBeforePeriod,
					_CL_PrincipalForgivenBeforePeriod,"PrincipalForgivenBeforePeriod",2,
					GetDerivation_PrincipalForgivenBeforePeriod);
				}
			return(_PrincipalForgivenBeforePeriod);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalForgivenThisPeriod
		{
		get
			{
			if(_PrincipalForgivenThisPeriod==null)
				{
				_PrincipalForgivenThisPeriod=CreateDescDecimal(_ID_PrincipalForgivenThisPeriod,
					_CL_PrincipalForgivenThisPeriod,"PrincipalForgivenThisPeriod",2,
					GetDerivation_PrincipalForgivenThisPeriod);
				}
			return(_PrincipalForgivenThisPeriod);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalForgivenThruPeriodEnd
		{
		get
			{
			if(_PrincipalForgivenThruPeriodEnd==null)
				{
				_PrincipalForgivenThruPeriodEnd=CreateDescDecimal(_ID_PrincipalForgivenThruPeriodEnd,
					_CL_PrincipalForgivenThruPeriodEnd,"PrincipalForgivenThruPeriodEnd",2,
					GetDerivation_PrincipalForgivenThruPeriodEnd);
				}
			return(_PrincipalForgivenThruPeriodEnd);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalForgivenYearThruPeriodEnd
		{
		get
			{
			if(_PrincipalForgivenYearThruPeriodEnd==null)
				{
				_PrincipalForgivenYearThruPeriodEnd=CreateDescDecimal(_ID_PrincipalForgivenYearThruPeriodEnd,
					_CL_PrincipalForgivenYearThruPeriodEnd,"PrincipalForgivenYearThruPeriodEnd",2,
					GetDerivation_PrincipalForgivenYearThruPeriodEnd);
				}
			return(_PrincipalForgivenYearThruPeriodEnd);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalPaid
		{
		get
			{
			if(_PrincipalPaid==null)
				{
				_PrincipalPaid=CreateDescDecimal(_ID_PrincipalPaid,_CL_PrincipalPaid,"PrincipalPaid",2,
					GetDerivation_PrincipalPaid);
				}
			return(_PrincipalPaid);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalPaidBeforePeriod
		{
		get
			{
			if(_PrincipalPaidBeforePeriod==null)
				{
				_PrincipalPaidBeforePeriod=CreateDescDecimal(_ID_PrincipalPaidBeforePeriod,
					_CL_PrincipalPaidBeforePeriod,"PrincipalPaidBeforePeriod",2,
					GetDerivation_PrincipalPaidBeforePeriod);
				}
			return(_PrincipalPaidBeforePeriod);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalPaidThisPeriod
		{
		get
			{
			if(_PrincipalPaidThisPeriod==null)
				{
				_PrincipalPaidThisPeriod=CreateDescDecimal(_ID_PrincipalPaidThisPeriod,
					_CL_PrincipalPaidThisPeriod,"PrincipalPaidThisPeriod",2,
					GetDerivation_PrincipalPaidThisPeriod);
				}
			return(_PrincipalPaidThisPeriod);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalPaidThruPeriodEnd
		{
		get
			{
			if(_PrincipalPaidThruPeriodEnd==null)
				{
				_PrincipalPaidThruPeriodEnd=CreateDescDecimal(_ID_PrincipalPaidThruPeriodEnd,
					_CL_PrincipalPaidThruPeriodEnd,"PrincipalPaidThruPeriodEnd",2,
					GetDerivation_PrincipalPaidThruPeriodEnd);
				}
			return(_PrincipalPaidThruPeriodEnd);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal PrincipalPaidYearThruPeriodEnd
		{
		get
			{
			if(_PrincipalPaidYearThruPeriodEnd==null)
				{
				_PrincipalPaidYearThruPeriodEnd=CreateDescDecimal(_ID_PrincipalPaidYearThruPeriodEnd,
					_CL_PrincipalPaidYearThruPeriodEnd,"PrincipalPaidYearThruPeriodEnd",2,
					GetDerivation_PrincipalPaidYearThruPeriodEnd);
				}
			return(_PrincipalPaidYearThruPeriodEnd);
			}
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal TotalBeginPeriodInterestPayments
		{
		get
			{
			if(_TotalBeginPeriodInterestPayments==null)
				{
				_TotalBeginPeriodInterestPayments=CreateDescDecimal(_ID_TotalBeginPeriodInterestPayments,
					_CL_TotalBeginPeriodInterestPayments,"TotalBeginPeriodInterestPayments",2,
					GetDerivation_TotalBeginPeriodInterestPayments);
				}
			return(_TotalBeginPeriodInterestPayments);
			}
		}
	public string GetDerivation_TotalBeginPeriodInterestPayments()
		{
		// This call uses the same table, summed column and link column as
		// GetDerivation_InterestPaid. It omits the CL016088 = 0 condition that InterestPaid passes
		// as its fourth argument.
		return(GetSql_Sum("TB011677","CL011682","CL011683"));
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal TotalBeginPeriodPrincipalPayments
		{
		get
			{
			if(_TotalBeginPeriodPrincipalPayments==null)
				{
				_TotalBeginPeriodPrincipalPayments=CreateDescDecimal(
					_ID_TotalBeginPeriodPrincipalPayments,
					_CL_TotalBeginPeriodPrincipalPayments,"TotalBeginPeriodPrincipalPayments",2,
					GetDerivation_TotalBeginPeriodPrincipalPayments);
				}
			return(_TotalBeginPeriodPrincipalPayments);
			}
		}
	public string GetDerivation_TotalBeginPeriodPrincipalPayments()
		{
		// This call matches GetDerivation_PrincipalPaid's table, summed column CL011687 and link
		// column. It omits that method's CL016088 = 0 condition.
		return(GetSql_Sum("TB011677","CL011687","CL011683"));
		}
	[ExtCore.VirtualColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal TotalPayments
		{
		get
			{
			if(_TotalPayments==null)
				{
				_TotalPayments=CreateDescDecimal(_ID_TotalPayments,_CL_TotalPayments,"TotalPayments",
					2,GetDerivation_TotalPayments);
				}
			return(_TotalPayments);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger AccountFecTypeId
		{
		get
			{
			if(_AccountFecTypeId==null)
				{
				_AccountFecTypeId=CreateDescInteger(_ID_AccountFecTypeId,_CL_AccountFecTypeId,
					"AccountFecTypeId");
				}
			return(_AccountFecTypeId);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger CommitteeId
		{
		get
			{
			if(_CommitteeId==null)
				{
				_CommitteeId=CreateDescInteger(_ID_CommitteeId,_CL_CommitteeId,"CommitteeId");
				}
			return(_CommitteeId);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger DepositAccountId
		{
		get
			{
			if(_DepositAccountId==null)
				{
				_DepositAccountId=CreateDescInteger(_ID_DepositAccountId,_CL_DepositAccountId,
					"DepositAccountId");
				// Only DepositAccountId and DepositId are marked NullAllowed in this class.
				// SelectRowsForDeposit and SelectRowsForDeposit_Zero test DepositId for null, and
				// JoinOuter_Account links through DepositAccountId.
				_DepositAccountId.NullAllowed=true;
				}
			return(_DepositAccountId);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger DepositId
		{
		get
			{
			if(_DepositId==null)
				{
				_DepositId=CreateDescInteger(_ID_DepositId,_CL_DepositId,"DepositId");
				// DepositId has to accept null because the deposit selections treat a null
				// DepositId as "not yet on any deposit".
				_DepositId.NullAllowed=true;
				}
			return(_DepositId);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger DepositSequence
		{
		get
			{
			if(_DepositSequence==null)
				{
				_DepositSequence=CreateDescInteger(_ID_DepositSequence,_CL_DepositSequence,
					"DepositSequence");
				}
			return(_DepositSequence);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger ElectionId
		{
		get
			{
			if(_ElectionId==null)
				{
				// ElectionId serves as a correlation column in AllLoansAmountYearThruPeriodEnd and
				// as the link column for JoinOuter_Election.
				_ElectionId=CreateDescInteger(_ID_ElectionId,_CL_ElectionId,"ElectionId");
				}
			return(_ElectionId);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger LenderId
		{
		get
			{
			if(_LenderId==null)
				{
				// LenderId serves as a correlation column in AllLoansAmountYearThruPeriodEnd, as
				// the join key for Join_Lender and as the filter in SelectRowsForLender.
				// GetLenderID also returns it.
				_LenderId=CreateDescInteger(_ID_LenderId,_CL_LenderId,"LenderId");
				}
			return(_LenderId);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger LoanCollateralAccountId
		{
		get
			{
			if(_LoanCollateralAccountId==null)
				{
				_LoanCollateralAccountId=CreateDescInteger(_ID_LoanCollateralAccountId,
					_CL_LoanCollateralAccountId,"LoanCollateralAccountId");
				}
			return(_LoanCollateralAccountId);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger LoanCollateralTypeId
		{
		get
			{
			if(_LoanCollateralTypeId==null)
				{
				_LoanCollateralTypeId=CreateDescInteger(_ID_LoanCollateralTypeId,_CL_LoanCollateralTypeId,
					"LoanCollateralTypeId");
				}
			return(_LoanCollateralTypeId);
			}
		}
	[ExtCore.IdentityKey]
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger LoanId
		{
		get
			{
			if(_LoanId==null)
				{
				// LoanId is the identity key. Every hand-written subquery below matches CL011683
				// against LoanId.SqlColName, and GetLenderID and IsGuarantors search dtable by it.
				_LoanId=CreateDescInteger_Identity(_ID_LoanId,_CL_LoanId,"LoanId");
				}
			return(_LoanId);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger TransactionId
		{
		get
			{
			if(_TransactionId==null)
				{
				_TransactionId=CreateDescInteger(_ID_TransactionId,_CL_TransactionId,"TransactionId");
				}
			return(_TransactionId);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescString CheckNumber
		{
		get
			{
			if(_CheckNumber==null)
				{
				_CheckNumber=CreateDescString(_ID_CheckNumber,_CL_CheckNumber,"CheckNumber",7);
				}
			return(_CheckNumber);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescString Description
		{
		get
			{
			if(_Description==null)
				{
				_Description=CreateDescString(_ID_Description,_CL_Description,"Description",35);
				}
			return(_Description);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescString LoanCollateralFutureReceiptsDescr
		{
		get
			{
			if(_LoanCollateralFutureReceiptsDescr==null)
				{
				_LoanCollateralFutureReceiptsDescr=CreateDescString(
					_ID_LoanCollateralFutureReceiptsDescr,_CL_LoanCollateralFutureReceiptsDescr,
					"LoanCollateralFutureReceiptsDescr",50);
				}
			return(_LoanCollateralFutureReceiptsDescr);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescString LoanCollateralTraditionalDescr
		{
		get
			{
			if(_LoanCollateralTraditionalDescr==null)
				{
				_LoanCollateralTraditionalDescr=CreateDescString(_ID_LoanCollateralTraditionalDescr,
					_CL_LoanCollateralTraditionalDescr,"LoanCollateralTraditionalDescr",50);
				}
			return(_LoanCollateralTraditionalDescr);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescString LoanRepaymentBasis
		{
		get
			{
			if(_LoanRepaymentBasis==null)
				{
				_LoanRepaymentBasis=CreateDescString(_ID_LoanRepaymentBasis,_CL_LoanRepaymentBasis,
					"LoanRepaymentBasis",120);
				}
			return(_LoanRepaymentBasis);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescString MemoText
		{
		get
			{
			if(_MemoText==null)
				{
				_MemoText=CreateDescString(_ID_MemoText,_CL_MemoText,"MemoText",120);
				}
			return(_MemoText);
			}
		}
	[ExtCore.ColumnDescriptor]
	public ExtCore.ExtCore_DescString MiscString1
		{
		get
			{
			if(_MiscString1==null)
				{
				_MiscString1=CreateDescString(_ID_MiscString1,_CL_MiscString1,"MiscString1",120);
				// MiscString1 is the only descriptor in this class flagged
				// SkipWhenCreatingSqlBuilder.
				_MiscString1.SkipWhenCreatingSqlBuilder=true;
				}
			return(_MiscString1);
			}
		}
	/// <summary>
	/// The four constructors pass context, and optionally sqldatabase and flgSelect, straight to
	/// TrlCore_SqlTable. None of them does work of its own, and none builds descriptors.
	/// </summary>
	public TrlCore_SqlTable_Loan(TrlCore_Context context)
		:base(context)
		{
		}
	public TrlCore_SqlTable_Loan(TrlCore_Context context,bool flgSelect)
		:base(context,flgSelect)
		{
		}
	public
	TrlCore_SqlTable_Loan
		(
		TrlCore_Context context,
		ExtCore.ExtCore_SqlDatabase sqldatabase
		)
		:base(context,sqldatabase)
		{
		}
	public TrlCore_SqlTable_Loan
		(
		TrlCore_Context context,
		ExtCore.ExtCore_SqlDatabase sqldatabase,
		bool flgSelect
		)
		:base(context,sqldatabase,flgSelect)
		{
		}
	public override void Correct(ExtCore.ExtCore_SqlConn sqlconn)
		{
		}
	/// <summary>
	/// This override is empty because each descriptor is created on first access by its property
	/// getter.
	/// </summary>
	public override void CreateDescriptors()
		{
		}
	public override ExtCore.ExtCore_SqlTable CreateExportTable()
		{
		// The export table is a new instance with the lender inner-joined. Because it is not this
		// object, the call works even if this table already ran Join_Lender.
		TrlCore_SqlTable_Loan table=new TrlCore_SqlTable_Loan(context);
		table.Join_Lender();
		return(table);
		}
	public override void CreateTableExtension()
		{
		// The global TableExtensions is asked for the loan extension only while _TableExtension is
		// still null. Once that field is set, repeated calls do nothing.
		if(_TableExtension==null)
			{
			context.global.TableExtensions.GetInstance_Loan(this);
			}
		}
	public override void DefineConstraints()
		{
		// Each call ties a descriptor to a target table and column code. CommitteeId is declared
		// with DefinePassiveConstraint_Foreign instead. LenderId's target CL011486 is the same
		// column Join_Lender joins on.
		DefineConstraint_Foreign(DepositAccountId,"TB011331","CL01135 ");
		DefineConstraint_Foreign(DepositId,"TB011298","CL011300");
		DefineConstraint_Foreign(ElectionId,"TB010656","CL010653");
		DefineConstraint_Foreign(LenderId,"TB011474","CL011486");
		DefinePassiveConstraint_Foreign(CommitteeId,"TB009974","CL010006");
		}
	public string GetDerivation_AllLoansAmountYearThruPeriodEnd()
		{
		// The guard refuses to build the subquery unless context.UseQ is set or the outer table
		// has an alias. The conditions below compare the inner TB045766 copy of this same table
		// with the outer row's LenderId.SqlColName and ElectionId.SqlColName.
		if(!context.UseQ&&TableNameAs==null)
			{
			throw(new ExtCore.ExtCore_Exception("use of column requires TableNameAs to be set"));
			}
		// These correlation conditions pick rows of the alias TB045766 whose lender and election
		// equal the outer row's. They are joined with AND by StringFromRelationAnd.
		string strBaseSelect=StringFromRelation(context,"TB045766."+_CL_LenderId,"=",
			LenderId.SqlColName,false);
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,
			"TB045766."+_CL_ElectionId,"=",ElectionId.SqlColName,false);
		// The inner rows are limited to those dated from datetimePeriodStartOfYear through
		// datetimePeriodEnd. The outer row's own Date is not tested, so it counts in its own total
		// only when its date is in that range.
		strBaseSelect=StringFromDateRangeAnd(context,this,strBaseSelect,"TB045766."+_CL_Date,
			datetimePeriodStartOfYear,datetimePeriodEnd);
		// Example: two loans from one lender for one election, with amounts 1000 and 500, both
		// dated in the year-to-period range, give 1500 on each of the two rows. With no matching
		// rows, SQL SUM yields NULL, not 0.
		return("(SELECT SUM (TB045766."+_CL_Amount+") FROM TB011608 AS TB045766 WHERE "
			+strBaseSelect+")");
		}
	public string GetDerivation_AmountBeforePeriod()
		{
		// A row dated on or before the day before datetimePeriodStart contributes its Amount, and
		// any other row contributes 0. Summing this column over several loans therefore gives the
		// total borrowed before the period.
		return("(CASE WHEN "+StringFromDateTo(context,Date,datetimePeriodStart.AddDays(-1))
			+" THEN "+Amount.SqlColName+" ELSE 0 END)");
		}
	public string GetDerivation_AmountThisPeriod()
		{
		// Example: an Amount of 2500 dated inside the period gives AmountThisPeriod 2500,
		// AmountBeforePeriod 0 and AmountThruPeriodEnd 2500. The same loan dated before the period
		// gives 0, 2500 and 2500.
		return("(CASE WHEN "+StringFromDateRange(context,Date,datetimePeriodStart,datetimePeriodEnd)
			+" THEN "+Amount.SqlColName+" ELSE 0 END)");
		}
	public string GetDerivation_AmountThruPeriodEnd()
		{
		// This condition has only an upper bound, so every row dated on or before
		// datetimePeriodEnd counts, including rows dated before the period.
		return("(CASE WHEN "+StringFromDateTo(context,Date,datetimePeriodEnd)
			+" THEN "+Amount.SqlColName+" ELSE 0 END)");
		}
	public string GetDerivation_BalanceAtPeriodEnd()
		{
		// The result is composed from the three ThruPeriodEnd derivations. The ISNULL wrappers
		// matter because a SUM subquery over no linked TB011677 rows returns NULL, which would
		// make the whole subtraction NULL.
		string strAmountThruPeriod=GetDerivation_AmountThruPeriodEnd();
		string strPrincipalPaidThruPeriod=GetDerivation_PrincipalPaidThruPeriodEnd();
		string strPrincipalForgivenThruPeriod=GetDerivation_PrincipalForgivenThruPeriodEnd();
		// Example: an Amount of 5000 dated before the period end, with principal paid through the
		// end of 1200 and no forgiveness rows, gives 5000 - 1200 - 0 = 3800.
		string strDerivation="("+strAmountThruPeriod+" - ISNULL("+strPrincipalPaidThruPeriod
			+",0) - ISNULL("+strPrincipalForgivenThruPeriod+",0))";
		// The finished string goes to TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly along
		// with a source location. Strings are immutable and it is passed by value, so the text
		// returned next is the same text built above.
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strDerivation,
			ExtCore.ExtCore_Debug.GetSourceLoc("GetDerivation_BalanceAtPeriodEnd",
			"TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Loan.cs",1313));
		return(strDerivation);
		}
	public string GetDerivation_BalanceAtPeriodStart()
		{
		// This method has the same shape as BalanceAtPeriodEnd but uses the BeforePeriod parts,
		// and it has no TrlCore_Util call. Example: 3000 borrowed before the period, with 500 paid
		// and 200 forgiven earlier, gives 3000 - 500 - 200 = 2300.
		string strAmountBeforePeriod=GetDerivation_AmountBeforePeriod();
		string strPrincipalPaidBeforePeriod=GetDerivation_PrincipalPaidBeforePeriod();
		string strPrincipalForgivenBeforePeriod=GetDerivation_PrincipalForgivenBeforePeriod();
		return("("+strAmountBeforePeriod+" - ISNULL("+strPrincipalPaidBeforePeriod+",0) - ISNULL("
			+strPrincipalForgivenBeforePeriod+",0))");
		}
	public string GetDerivation_ContributionsYearThruPeriodEnd()
		{
		// This subquery is not linked through LoanId. It sums CL010666 over TB010611 rows where
		// CL010595 equals CL045825, CL010796 is at most 1, and CL010568 falls from
		// datetimePeriodStartOfYear through datetimePeriodEnd.
		string strBaseSelect=StringFromRelation(context,"CL010595","=","CL045825",false);
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,"CL010796","<=",1);
		strBaseSelect=StringFromDateRangeAnd(context,this,strBaseSelect,
			"CL010568",datetimePeriodStartOfYear,datetimePeriodEnd);
		return("(SELECT SUM (CL010666) FROM TB010611 WHERE "+strBaseSelect+")");
		}
	public string GetDerivation_InterestPaid()
		{
		// Only the CL016088 = 0 condition is built here. GetSql_Sum receives it together with the
		// table, the summed column CL011682 and the link column CL011683 that the period variants
		// below write out by hand.
		string strBaseSelect=StringFromRelation(context,"CL016088","=",0);
		return(GetSql_Sum("TB011677","CL011682","CL011683",strBaseSelect));
		}
	public string GetDerivation_InterestPaidBeforePeriod()
		{
		// The interest variants share one pattern. They link TB011677 rows to this loan through
		// CL011683 = LoanId.SqlColName, restrict CL011680 by date, require CL016088 = 0 and sum
		// CL011682. This one stops at the day before datetimePeriodStart, the same cutoff
		// AmountBeforePeriod uses.
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateTo(context,"CL011680",
			datetimePeriodStart.AddDays(-1)));
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,"CL016088","=",0);
		return("(SELECT SUM (CL011682) FROM TB011677 WHERE "+strBaseSelect+")");
		}
	public string GetDerivation_InterestPaidThisPeriod()
		{
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		// This variant bounds CL011680 on both sides, from datetimePeriodStart through
		// datetimePeriodEnd.
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateRange(context,this,"CL011680",
			datetimePeriodStart,datetimePeriodEnd));
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,"CL016088","=",0);
		return("(SELECT SUM (CL011682) FROM TB011677 WHERE "+strBaseSelect+")");
		}
	public string GetDerivation_InterestPaidThruPeriodEnd()
		{
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		// This variant has only an upper bound: every linked row dated on or before
		// datetimePeriodEnd.
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateTo(context,
			"CL011680",datetimePeriodEnd));
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,"CL016088","=",0);
		return("(SELECT SUM (CL011682) FROM TB011677 WHERE "+strBaseSelect+")");
		}
	public string GetDerivation_InterestPaidYearThruPeriodEnd()
		{
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		// This variant runs from datetimePeriodStartOfYear through datetimePeriodEnd.
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateRange(context,this,
			"CL011680",datetimePeriodStartOfYear,datetimePeriodEnd));
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,"CL016088","=",0);
		return("(SELECT SUM (CL011682) FROM TB011677 WHERE "+strBaseSelect+")");
		}
	public string GetDerivation_PrincipalForgiven()
		{
		// This derivation sums CL016087 with no extra condition. None of the forgiven derivations
		// adds CL016088 = 0, unlike the paid and interest sums.
		return(GetSql_Sum("TB011677","CL016087","CL011683"));
		}
	public string GetDerivation_PrincipalForgivenBeforePeriod()
		{
		// The forgiven variants follow the interest pattern, minus the CL016088 test, and sum
		// CL016087. BalanceAtPeriodStart subtracts this one inside ISNULL.
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateTo(context,
			"CL011680",datetimePeriodStart.AddDays(-1)));
		return("(SELECT SUM (CL016087) FROM TB011677 WHERE "+strBaseSelect+")");
		}
	public string GetDerivation_PrincipalForgivenThisPeriod()
		{
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateRange(context,this,
			"CL011680",datetimePeriodStart,datetimePeriodEnd));
		return("(SELECT SUM (CL016087) FROM TB011677 WHERE "+strBaseSelect+")");
		}
	public string GetDerivation_PrincipalForgivenThruPeriodEnd()
		{
		// BalanceAtPeriodEnd subtracts this one inside ISNULL, so a loan with no linked rows
		// subtracts 0.
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateTo(context,
			"CL011680",datetimePeriodEnd));
		return("(SELECT SUM (CL016087) FROM TB011677 WHERE "+strBaseSelect+")");
		}
	public string GetDerivation_PrincipalForgivenYearThruPeriodEnd()
		{
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateRange(context,this,
			"CL011680",datetimePeriodStartOfYear,datetimePeriodEnd));
		return("(SELECT SUM (CL016087) FROM TB011677 WHERE "+strBaseSelect+")");
		}
	public string GetDerivation_PrincipalPaid()
		{
		// The all-time principal derivation sums CL011687 under the same CL016088 = 0 condition as
		// InterestPaid.
		string strBaseSelect=StringFromRelation(context,"CL016088","=",0);
		return(GetSql_Sum("TB011677","CL011687","CL011683",strBaseSelect));
		}
	public string GetDerivation_PrincipalPaidBeforePeriod()
		{
		// The principal variants match the interest ones except that they sum CL011687.
		// BalanceAtPeriodStart subtracts this one.
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateTo(context,
			"CL011680",datetimePeriodStart.AddDays(-1)));
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,"CL016088","=",0);
		return("(SELECT SUM (CL011687) FROM TB011677 WHERE "+strBaseSelect
			+")");
		}
	public string GetDerivation_PrincipalPaidThisPeriod()
		{
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateRange(context,this,
			"CL011680",datetimePeriodStart,datetimePeriodEnd));
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,"CL016088","=",0);
		return("(SELECT SUM (CL011687) FROM TB011677 WHERE "+strBaseSelect
			+")");
		}
	public string GetDerivation_PrincipalPaidThruPeriodEnd()
		{
		// BalanceAtPeriodEnd subtracts this one. With no linked rows up to datetimePeriodEnd, the
		// SUM is NULL and ISNULL turns it into 0.
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateTo(context,
			"CL011680",datetimePeriodEnd));
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,"CL016088","=",0);
		return("(SELECT SUM (CL011687) FROM TB011677 WHERE "+strBaseSelect
			+")");
		}
	public string GetDerivation_PrincipalPaidYearThruPeriodEnd()
		{
		string strBaseSelect=StringFromRelation(context,"CL011683","=",LoanId.SqlColName,false);
		strBaseSelect=StringFromAnd(context,strBaseSelect,StringFromDateRange(context,this,
			"CL011680",datetimePeriodStartOfYear,datetimePeriodEnd));
		strBaseSelect=StringFromRelationAnd(context,strBaseSelect,"CL016088","=",0);
		return("(SELECT SUM (CL011687) FROM TB011677 WHERE "+strBaseSelect
			+")");
		}
	public string GetDerivation_TotalPayments()
		{
		// This derivation sums CL011678 from TB011677 under the same CL016088 = 0 condition as
		// PrincipalPaid and InterestPaid.
		string strBaseSelect=StringFromRelation(context,"CL016088","=",0);
		return(GetSql_Sum("TB011677","CL011678","CL011683",strBaseSelect));
		}
	public int GetLenderID(int intLoanId)
		{
		int intR=0;
		// The search covers rows already in dtable, not the database. GetData(ii) runs before the
		// comparison so that LoanId.Data and LenderId.Data refer to row ii. The first match wins,
		// and an empty table or no match returns 0.
		for(int ii=0;ii<dtable.Rows.Count;++ii)
			{
			GetData(ii);
			if(LoanId.Data==intLoanId)
				{
				intR=LenderId.Data;
				break;
				}
			}
		return(intR);
		}
	[ExtCore.AutoUpdate]
	protected override(System.Reflection.PropertyInfo[],System.Reflection.FieldInfo[])
		GetReflectionInfo()
		{
		// GetProperties() with no flags returns public properties only, so protected members are
		// not listed here.
		System.Reflection.PropertyInfo[] apropertyInfo=GetType().GetProperties();
		// Fields are requested as public and non-public instance members. That picks up the
		// protected descriptor fields and the public join fields. Static members, including
		// _StaticData and every const _ID_ and _CL_ value, are left out because
		// BindingFlags.Static is not set.
		System.Reflection.BindingFlags bindingflags=System.Reflection.BindingFlags.NonPublic
			|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public;
		System.Reflection.FieldInfo[] afieldInfo=GetType().GetFields(bindingflags);
		return(apropertyInfo,afieldInfo);
		}
	public bool IsGuarantors(int intLoanId)
		{
		bool flgR=false;
		// The scan is the same as in GetLenderID. It returns Guarantors.Data of the first row
		// whose LoanId matches, or false when dtable is empty or no row matches.
		for(int ii=0;ii<dtable.Rows.Count;++ii)
			{
			GetData(ii);
			if(LoanId.Data==intLoanId)
				{
				flgR=Guarantors.Data;
				break;
				}
			}
		return(flgR);
		}
	[ExtCore.AutoUpdate]
	[ExtCore.JoinInner]
	[ExtCore.JoinLinkage("LenderId","LenderId")]
	[ExtCore.JoinTableReference("sqllender")]
	[ExtCore.JoinIdentity("Loan_Lender")]
	public TrlCore_SqlTable_Lender Join_Lender()
		{
		// Each join may run once per table object; a second call throws rather than adding the
		// join again.
		if(sqllender!=null)
			{
			throw(new ExtCore.ExtCore_Exception("redundant join request"));
			}
		sqllender=new TrlCore_SqlTable_Lender(context);
		// This join is marked JoinInner and links LenderId.SqlColName to CL011486, the column
		// DefineConstraints names for LenderId. Unlike the outer joins, it passes the target
		// column as a string rather than a descriptor.
		Join(47165,sqllender,LenderId.SqlColName,"CL011486");
		return(sqllender);
		}
	[ExtCore.AutoUpdate]
	[ExtCore.JoinOuter]
	[ExtCore.JoinLinkage("DepositAccountId","AccountId")]
	[ExtCore.JoinTableReference("sqlaccount")]
	[ExtCore.JoinIdentity("Loan_Account")]
	public TrlCore_SqlTable_Account JoinOuter_Account()
		{
		if(sqlaccount!=null)
			{
			throw(new ExtCore.ExtCore_Exception("redundant join request"));
			}
		sqlaccount=new TrlCore_SqlTable_Account(context);
		// This method links DepositAccountId, which allows null, to the account table's AccountId
		// through JoinOuter rather than Join.
		JoinOuter(52398,sqlaccount,DepositAccountId,sqlaccount.AccountId);
		return(sqlaccount);
		}
	[ExtCore.AutoUpdate]
	[ExtCore.JoinOuter]
	[ExtCore.JoinLinkage("CommitteeId","CommitteeId")]
	[ExtCore.JoinTableReference("sqlcommittee")]
	[ExtCore.JoinIdentity("Loan_Committee")]
	public TrlCore_SqlTable_Committee JoinOuter_Committee()
		{
		if(sqlcommittee!=null)
			{
			throw(new ExtCore.ExtCore_Exception("redundant join request"));
			}
		sqlcommittee=new TrlCore_SqlTable_Committee(context);
		// This method links CommitteeId to the committee table's CommitteeId, the same pairing
		// DefineConstraints declares as a passive constraint.
		JoinOuter(49780,sqlcommittee,CommitteeId,sqlcommittee.CommitteeId);
		return(sqlcommittee);
		}
	[ExtCore.AutoUpdate]
	[ExtCore.JoinOuter]
	[ExtCore.JoinLinkage("ElectionId","ElectionId")]
	[ExtCore.JoinTableReference("sqlelection")]
	[ExtCore.JoinIdentity("Loan_Election")]
	public TrlCore_SqlTable_Election JoinOuter_Election()
		{
		if(sqlelection!=null)
			{
			throw(new ExtCore.ExtCore_Exception("redundant join request"));
			}
		sqlelection=new TrlCore_SqlTable_Election(context);
		// This method links ElectionId to the election table's ElectionId through JoinOuter.
		JoinOuter(47166,sqlelection,ElectionId,sqlelection.ElectionId);
		return(sqlelection);
		}
	public override void JoinSearchTables()
		{
		// Calls all three search joins. Each join throws when it has already run, so calling this
		// after Join_Lender, JoinOuter_Committee or JoinOuter_Election on the same object throws.
		JoinOuter_Committee();
		Join_Lender();
		JoinOuter_Election();
		}
	public string SelectRowsForDeposit(ExtCore.ExtCore_SqlParm sqlparmDepositId)
		{
		// This overload selects the rows already attached to the given deposit and returns the SQL
		// that SetSqlSelect leaves in strSql.
		Where(DepositId,"=",sqlparmDepositId);
		SetSqlSelect();
		return(strSql);
		}
	public string SelectRowsForDeposit
		(ExtCore.ExtCore_SqlParm sqlparmCommitteeId,ExtCore.ExtCore_SqlParm sqlparmDepositId)
		{
		// The deposit candidates have a null DepositId, Deposited false and FECMemoFlag false,
		// within the committee chosen below.
		WhereNull(DepositId);
		WhereAnd(Deposited,"=",false);
		// A committee parameter of exactly 1 widens the match to every CommitteeId up to 1, so
		// both 0 and 1 qualify. Any other value, for example 7, must match exactly.
		if(sqlparmCommitteeId.DataInteger==1)
			{
			WhereAnd(CommitteeId,"<=",1);
			}
		else
			{
			WhereAnd(CommitteeId,"=",sqlparmCommitteeId);
			}
		WhereAnd(FECMemoFlag,"=",false);
		// When a non-zero DepositId is supplied, rows already on that deposit are OR-ed in. With
		// 0, the OR clause is not added at all.
		if(sqlparmDepositId.DataInteger!=0)
			{
			WhereOr(DepositId,"=",sqlparmDepositId);
			}
		SetSqlSelect();
		return(strSql);
		}
	public string SelectRowsForDeposit_Zero(ExtCore.ExtCore_SqlParm sqlparm)
		{
		// This overload passes the parameter's name rather than the ExtCore_SqlParm object, then
		// ORs in rows whose DepositId is null.
		Where(DepositId,"=",sqlparm.ParmName,false);
		WhereOrNull(DepositId);
		SetSqlSelect();
		return(strSql);
		}
	public string SelectRowsForLender(ExtCore.ExtCore_SqlParm sqlparmLenderId)
		{
		Where(LenderId,"=",sqlparmLenderId);
		// The order is set to LoanId before SetSqlSelect runs, so the strSql returned here uses
		// LoanId instead of the Date, LoanId order of SetDefaultOrder.
		strOrder=_CL_LoanId;
		SetSqlSelect();
		return(strSql);
		}
	public override void SetDefaultListOrder()
		{
		// List views order by Date through SetDateSequenceOrder, with LoanId passed as the second
		// column.
		SetDateSequenceOrder(Date,LoanId);
		}
	public override void SetDefaultOrder()
		{
		// Sorting by Date first and LoanId second returns loans sharing a date in LoanId order.
		SetOrder(Date,LoanId);
		}
	public override void SetTableInfo()
		{
		// TB011608 is also the table that the AllLoansAmountYearThruPeriodEnd subquery reads under
		// the alias TB045766. TableId is the same number without the prefix, and SqlInitialize
		// runs only after all of these names are assigned.
		TableName="TB011608";
		TableId=11608;
		ViewName="viewLoan";
		DisplayName="Loan";
		SymbolicName="Loan";
		TriggersSupplied=true;
		SqlInitialize();
		}
	}
}
