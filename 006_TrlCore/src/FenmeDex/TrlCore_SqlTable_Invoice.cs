using ExtCore;
using System.Data;
using System.Runtime.CompilerServices;

namespace TrlCore
{
    /// <summary>
    /// Table descriptor for TB010978 ("Invoice"). Stored columns are ColumnDescriptor properties.
    /// VirtualColumnDescriptor properties are SQL expressions built by the matching GetDerivation_
    /// method, most of them period sums that read datetimePeriodStart and datetimePeriodEnd, so
    /// those must be set before such SQL is built.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_Invoice : TrlCore_SqlTable
    {
        public object datagridunitInvoice;
        protected ExtCore_DescBool _CreditCardPayment;
        protected ExtCore_DescBool _HKFlag;
        protected ExtCore_DescBool _Paid;
        protected ExtCore_DescBool _Redesignated;
        protected ExtCore_DescBool _Redesignation;
        protected ExtCore_DescBool _Reported;
        protected ExtCore_DescBool _ReturnedCheck;
        protected ExtCore_DescBool _Selected;
        protected ExtCore_DescBool _SupportOpposeFlag;
        protected ExtCore_DescDateTime _DateLastUpdated;
        protected ExtCore_DescDateTime _InvoiceDate;
        protected ExtCore_DescDateTime _StateDate1;
        protected ExtCore_DescDecimal _AdjustedAmount;
        protected ExtCore_DescDecimal _AdjustmentsLegacy;
        protected ExtCore_DescDecimal _Balance;
        protected ExtCore_DescDecimal _BalanceAtPeriodEnd;
        protected ExtCore_DescDecimal _BalanceAtPeriodStart;
        protected ExtCore_DescDecimal _CashExpenditures;
        protected ExtCore_DescDecimal _CashExpendituresBeforePeriod;
        protected ExtCore_DescDecimal _CashExpendituresThisPeriod;
        protected ExtCore_DescDecimal _CashExpendituresThruPeriodEnd;
        protected ExtCore_DescDecimal _CreditCardDetailExp;
        protected ExtCore_DescDecimal _CreditCardDetailExpBeforePeriod;
        protected ExtCore_DescDecimal _CreditCardDetailExpThisPeriod;
        protected ExtCore_DescDecimal _CreditCardDetailExpThruPeriodEnd;
        protected ExtCore_DescDecimal _CreditCardExpenditures;
        protected ExtCore_DescDecimal _CreditCardExpendituresBeforePeriod;
        protected ExtCore_DescDecimal _CreditCardExpendituresThisPeriod;
        protected ExtCore_DescDecimal _CreditCardExpendituresThruPeriodEnd;
        protected ExtCore_DescDecimal _Deductions;
        protected ExtCore_DescDecimal _DeductionsBeforePeriod;
        protected ExtCore_DescDecimal _DeductionsThisPeriod;
        protected ExtCore_DescDecimal _DeductionsThruPeriodEnd;
        protected ExtCore_DescDecimal _ExpenditureRefunds;
        protected ExtCore_DescDecimal _ExpenditureRefundsAfterPeriod;
        protected ExtCore_DescDecimal _ExpenditureRefundsBeforePeriod;
        protected ExtCore_DescDecimal _ExpenditureRefundsThisPeriod;
        protected ExtCore_DescDecimal _ExpenditureRefundsThruPeriodEnd;
        protected ExtCore_DescDecimal _Expenditures;
        protected ExtCore_DescDecimal _ExpendituresBeforePeriod;
        protected ExtCore_DescDecimal _ExpendituresThisPeriod;
        protected ExtCore_DescDecimal _ExpendituresThruPeriodEnd;
        protected ExtCore_DescDecimal _FinalAmount;
        protected ExtCore_DescDecimal _FinalAmountBeforePeriod;
        protected ExtCore_DescDecimal _FinalAmountThisPeriod;
        protected ExtCore_DescDecimal _FinalAmountThruPeriodEnd;
        protected ExtCore_DescDecimal _MemoExpenditures;
        protected ExtCore_DescDecimal _NonMemoExpenditures;
        protected ExtCore_DescDecimal _NonMemoExpendituresBeforePeriod;
        protected ExtCore_DescDecimal _NonMemoExpendituresThisPeriod;
        protected ExtCore_DescDecimal _NonMemoExpendituresThruPeriodEnd;
        protected ExtCore_DescDecimal _OriginalAmount;
        protected ExtCore_DescDecimal _OriginalAmountBeforePeriod;
        protected ExtCore_DescDecimal _OriginalAmountThisPeriod;
        protected ExtCore_DescDecimal _OriginalAmountThruPeriodEnd;
        protected ExtCore_DescDecimal _TotalBeginPeriodExpenditureRefunds;
        protected ExtCore_DescDecimal _TotalBeginPeriodExpenditures;
        protected ExtCore_DescInteger _AccountFecTypeId;
        protected ExtCore_DescInteger _ActivityId;
        protected ExtCore_DescInteger _CandidateXId;
        protected ExtCore_DescInteger _CommunicationClassId;
        protected ExtCore_DescInteger _CommunicationTypeId;
        protected ExtCore_DescInteger _CoordinatedCommitteeId;
        protected ExtCore_DescInteger _ElectionDayExpId;
        protected ExtCore_DescInteger _ElectionId;
        protected ExtCore_DescInteger _EventId;
        protected ExtCore_DescInteger _ExpenditureCategoryId;
        protected ExtCore_DescInteger _ExpenditureTypeId;
        protected ExtCore_DescInteger _ImportReferenceKey;
        protected ExtCore_DescInteger _InvoiceDateDay;
        protected ExtCore_DescInteger _InvoiceDateMonth;
        protected ExtCore_DescInteger _InvoiceDateYear;
        protected ExtCore_DescInteger _InvoiceId;
        protected ExtCore_DescInteger _PayeeId;
        protected ExtCore_DescInteger _RedesignatedInvoiceId;
        protected ExtCore_DescInteger _RedesignationInvoiceId;
        protected ExtCore_DescInteger _ReturnedCheckInvoiceId;
        protected ExtCore_DescInteger _ReturnedCheckTransactionId;
        protected ExtCore_DescInteger _StateExpenditureCategoryId;
        protected ExtCore_DescString _AllocatedState;
        protected ExtCore_DescString _CommunicationType;
        protected ExtCore_DescString _ConduitOrganization;
        protected ExtCore_DescString _Description;
        protected ExtCore_DescString _Memo;
        /// <summary>
        /// Static, so every instance of this table shares one StaticData object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Hides the inherited context with the TrlCore_Context type, so members such as global are
        /// reached without a cast.
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                 return base.context;
            }
        }
        /// <summary>
        /// GetProperties() without flags returns only public properties. The fields call adds
        /// NonPublic, so the protected backing fields such as _Paid and _Balance are included.
        /// </summary>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
             return
                 (
                 this.GetType().GetProperties(),
                 this.GetType().GetFields(
                 System.Reflection.BindingFlags.Instance |
                 System.Reflection.BindingFlags.NonPublic |
                 System.Reflection.BindingFlags.Public)
                 );
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool CreditCardPayment
        {
            get
            {
                // Each descriptor is created on first access and then reused. Every property below
                // follows this pattern.
                if (this._CreditCardPayment == null)
                {
                     this._CreditCardPayment = CreateDescBool(_ID_CreditCardPayment, _CL_CreditCardPayment, "CreditCardPayment");
                }
                return this._CreditCardPayment;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool HKFlag
        {
            get
            {
                if (this._HKFlag == null)
                {
                     this._HKFlag = CreateDescBool(_ID_HKFlag, _CL_HKFlag, "HKFlag");
                }
                return this._HKFlag;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool Paid
        {
            get
            {
                if (this._Paid == null)
                {
                     this._Paid = CreateDescBool(_ID_Paid, _CL_Paid, "Paid");
                }
                return this._Paid;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool Redesignated
        {
            get
            {
                if (this._Redesignated == null)
                {
                     this._Redesignated = CreateDescBool(_ID_Redesignated, _CL_Redesignated, "Redesignated");
                }
                return this._Redesignated;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool Redesignation
        {
            get
            {
                if (this._Redesignation == null)
                {
                     this._Redesignation = CreateDescBool(_ID_Redesignation, _CL_Redesignation, "Redesignation");
                }
                return this._Redesignation;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool Reported
        {
            get
            {
                if (this._Reported == null)
                {
                     this._Reported = CreateDescBool(_ID_Reported, _CL_Reported, "Reported");
                }
                return this._Reported;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool ReturnedCheck
        {
            get
            {
                if (this._ReturnedCheck == null)
                {
                     this._ReturnedCheck = CreateDescBool(_ID_ReturnedCheck, _CL_ReturnedCheck, "ReturnedCheck");
                }
                return this._ReturnedCheck;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool Selected
        {
            get
            {
                if (this._Selected == null)
                {
                     this._Selected = CreateDescBool(_ID_Selected, _CL_Selected, "Selected");
                }
                return this._Selected;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool SupportOpposeFlag
        {
            get
            {
                if (this._SupportOpposeFlag == null)
                {
                     this._SupportOpposeFlag = CreateDescBool(_ID_SupportOpposeFlag, _CL_SupportOpposeFlag, "SupportOpposeFlag");
                }
                return this._SupportOpposeFlag;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateLastUpdated
        {
            get
            {
                if (this._DateLastUpdated == null)
                {
                     this._DateLastUpdated = CreateDescDateTime(_ID_DateLastUpdated, _CL_DateLastUpdated, "DateLastUpdated");
                }
                return this._DateLastUpdated;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime InvoiceDate
        {
            get
            {
                if (this._InvoiceDate == null)
                {
                     this._InvoiceDate = CreateDescDateTime(_ID_InvoiceDate, _CL_InvoiceDate, "InvoiceDate");
                }
                return this._InvoiceDate;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime StateDate1
        {
            get
            {
                if (this._StateDate1 == null)
                {
                     // StateDate1 is created with NullAllowed, like CoordinatedCommitteeId,
                     // EventId, ImportReferenceKey, the two returned check ids and
                     // StateExpenditureCategoryId. All other columns are created without the flag.
                     this._StateDate1 = CreateDescDateTime(_ID_StateDate1, _CL_StateDate1, "StateDate1");
                     ((ExtCore_DescObj)this._StateDate1).NullAllowed = true;
                }
                return this._StateDate1;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal AdjustedAmount
        {
            get
            {
                if (this._AdjustedAmount == null)
                {
                     // A virtual column: its value comes from the SQL string returned by
                     // GetDerivation_AdjustedAmount, not from a stored column.
                     this._AdjustedAmount = CreateDescDecimal(_ID_AdjustedAmount, _CL_AdjustedAmount, "AdjustedAmount", 2, GetDerivation_AdjustedAmount);
                }
                return this._AdjustedAmount;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal AdjustmentsLegacy
        {
            get
            {
                if (this._AdjustmentsLegacy == null)
                {
                     this._AdjustmentsLegacy = CreateDescDecimal(_ID_AdjustmentsLegacy, _CL_AdjustmentsLegacy, "AdjustmentsLegacy", 2, GetDerivation_AdjustmentsLegacy);
                }
                return this._AdjustmentsLegacy;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal Balance
        {
            get
            {
                if (this._Balance == null)
                {
                     this._Balance = CreateDescDecimal(_ID_Balance, _CL_Balance, "Balance", 2);
                }
                return this._Balance;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal BalanceAtPeriodEnd
        {
            get
            {
                if (this._BalanceAtPeriodEnd == null)
                {
                     this._BalanceAtPeriodEnd = CreateDescDecimal(_ID_BalanceAtPeriodEnd, _CL_BalanceAtPeriodEnd, "BalanceAtPeriodEnd", 2, GetDerivation_BalanceAtPeriodEnd);
                }
                return this._BalanceAtPeriodEnd;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal BalanceAtPeriodStart
        {
            get
            {
                if (this._BalanceAtPeriodStart == null)
                {
                     this._BalanceAtPeriodStart = CreateDescDecimal(_ID_BalanceAtPeriodStart, _CL_BalanceAtPeriodStart, "BalanceAtPeriodStart", 2, GetDerivation_BalanceAtPeriodStart);
                }
                return this._BalanceAtPeriodStart;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CashExpenditures
        {
            get
            {
                if (this._CashExpenditures == null)
                {
                     this._CashExpenditures = CreateDescDecimal(_ID_CashExpenditures, _CL_CashExpenditures, "CashExpenditures", 2, GetDerivation_CashExpenditures);
                }
                return this._CashExpenditures;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CashExpendituresBeforePeriod
        {
            get
            {
                if (this._CashExpendituresBeforePeriod == null)
                {
                     this._CashExpendituresBeforePeriod = CreateDescDecimal(_ID_CashExpendituresBeforePeriod, _CL_CashExpendituresBeforePeriod, "CashExpendituresBeforePeriod", 2, GetDerivation_CashExpendituresBeforePeriod);
                }
                return this._CashExpendituresBeforePeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CashExpendituresThisPeriod
        {
            get
            {
                if (this._CashExpendituresThisPeriod == null)
                {
                     this._CashExpendituresThisPeriod = CreateDescDecimal(_ID_CashExpendituresThisPeriod, _CL_CashExpendituresThisPeriod, "CashExpendituresThisPeriod", 2, GetDerivation_CashExpendituresThisPeriod);
                }
                return this._CashExpendituresThisPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CashExpendituresThruPeriodEnd
        {
            get
            {
                if (this._CashExpendituresThruPeriodEnd == null)
                {
                     this._CashExpendituresThruPeriodEnd = CreateDescDecimal(_ID_CashExpendituresThruPeriodEnd, _CL_CashExpendituresThruPeriodEnd, "CashExpendituresThruPeriodEnd", 2, GetDerivation_CashExpendituresThruPeriodEnd);
                }
                return this._CashExpendituresThruPeriodEnd;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CreditCardDetailExp
        {
            get
            {
                if (this._CreditCardDetailExp == null)
                {
                     this._CreditCardDetailExp = CreateDescDecimal(_ID_CreditCardDetailExp, _CL_CreditCardDetailExp, "CreditCardDetailExp", 2, GetDerivation_CreditCardDetailExp);
                }
                return this._CreditCardDetailExp;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CreditCardDetailExpBeforePeriod
        {
            get
            {
                if (this._CreditCardDetailExpBeforePeriod == null)
                {
                     this._CreditCardDetailExpBeforePeriod = CreateDescDecimal(_ID_CreditCardDetailExpBeforePeriod, _CL_CreditCardDetailExpBeforePeriod, "CreditCardDetailExpBeforePeriod", 2, GetDerivation_CreditCardDetailExpBeforePeriod);
                }
                return this._CreditCardDetailExpBeforePeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CreditCardDetailExpThisPeriod
        {
            get
            {
                if (this._CreditCardDetailExpThisPeriod == null)
                {
                     this._CreditCardDetailExpThisPeriod = CreateDescDecimal(_ID_CreditCardDetailExpThisPeriod, _CL_CreditCardDetailExpThisPeriod, "CreditCardDetailExpThisPeriod", 2, GetDerivation_CreditCardDetailExpThisPeriod);
                }
                return this._CreditCardDetailExpThisPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CreditCardDetailExpThruPeriodEnd
        {
            get
            {
                if (this._CreditCardDetailExpThruPeriodEnd == null)
                {
                     this._CreditCardDetailExpThruPeriodEnd = CreateDescDecimal(_ID_CreditCardDetailExpThruPeriodEnd, _CL_CreditCardDetailExpThruPeriodEnd, "CreditCardDetailExpThruPeriodEnd", 2, GetDerivation_CreditCardDetailExpThruPeriodEnd);
                }
                return this._CreditCardDetailExpThruPeriodEnd;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CreditCardExpenditures
        {
            get
            {
                if (this._CreditCardExpenditures == null)
                {
                     this._CreditCardExpenditures = CreateDescDecimal(_ID_CreditCardExpenditures, _CL_CreditCardExpenditures, "CreditCardExpenditures", 2, GetDerivation_CreditCardExpenditures);
                }
                return this._CreditCardExpenditures;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CreditCardExpendituresBeforePeriod
        {
            get
            {
                if (this._CreditCardExpendituresBeforePeriod == null)
                {
                     this._CreditCardExpendituresBeforePeriod = CreateDescDecimal(_ID_CreditCardExpendituresBeforePeriod, _CL_CreditCardExpendituresBeforePeriod, "CreditCardExpendituresBeforePeriod", 2, GetDerivation_CreditCardExpendituresBeforePeriod);
                }
                return this._CreditCardExpendituresBeforePeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CreditCardExpendituresThisPeriod
        {
            get
            {
                if (this._CreditCardExpendituresThisPeriod == null)
                {
                     this._CreditCardExpendituresThisPeriod = CreateDescDecimal(_ID_CreditCardExpendituresThisPeriod, _CL_CreditCardExpendituresThisPeriod, "CreditCardExpendituresThisPeriod", 2, GetDerivation_CreditCardExpendituresThisPeriod);
                }
                return this._CreditCardExpendituresThisPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal CreditCardExpendituresThruPeriodEnd
        {
            get
            {
                if (this._CreditCardExpendituresThruPeriodEnd == null)
                {
                     this._CreditCardExpendituresThruPeriodEnd = CreateDescDecimal(_ID_CreditCardExpendituresThruPeriodEnd, _CL_CreditCardExpendituresThruPeriodEnd, "CreditCardExpendituresThruPeriodEnd", 2, GetDerivation_CreditCardExpendituresThruPeriodEn);
                }
                return this._CreditCardExpendituresThruPeriodEnd;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal Deductions
        {
            get
            {
                if (this._Deductions == null)
                {
                     this._Deductions = CreateDescDecimal(_ID_Deductions, _CL_Deductions, "Deductions", 2, GetDerivation_Deductions);
                }
                return this._Deductions;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal DeductionsBeforePeriod
        {
            get
            {
                if (this._DeductionsBeforePeriod == null)
                {
                     this._DeductionsBeforePeriod = CreateDescDecimal(_ID_DeductionsBeforePeriod, _CL_DeductionsBeforePeriod, "DeductionsBeforePeriod", 2, GetDerivation_DeductionsBeforePeriod);
                }
                return this._DeductionsBeforePeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal DeductionsThisPeriod
        {
            get
            {
                if (this._DeductionsThisPeriod == null)
                {
                     this._DeductionsThisPeriod = CreateDescDecimal(_ID_DeductionsThisPeriod, _CL_DeductionsThisPeriod, "DeductionsThisPeriod", 2, GetDerivation_DeductionsThisPeriod);
                }
                return this._DeductionsThisPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal DeductionsThruPeriodEnd
        {
            get
            {
                if (this._DeductionsThruPeriodEnd == null)
                {
                     this._DeductionsThruPeriodEnd = CreateDescDecimal(_ID_DeductionsThruPeriodEnd, _CL_DeductionsThruPeriodEnd, "DeductionsThruPeriodEnd", 2, GetDerivation_DeductionsThruPeriodEnd);
                }
                return this._DeductionsThruPeriodEnd;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureRefunds
        {
            get
            {
                if (this._ExpenditureRefunds == null)
                {
                     this._ExpenditureRefunds = CreateDescDecimal(_ID_ExpenditureRefunds, _CL_ExpenditureRefunds, "ExpenditureRefunds", 2, GetDerivation_ExpenditureRefunds);
                }
                return this._ExpenditureRefunds;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureRefundsAfterPeriod
        {
            get
            {
                if (this._ExpenditureRefundsAfterPeriod == null)
                {
                     this._ExpenditureRefundsAfterPeriod = CreateDescDecimal(_ID_ExpenditureRefundsAfterPeriod, _CL_ExpenditureRefundsAfterPeriod, "ExpenditureRefundsAfterPeriod", 2, GetDerivation_ExpenditureRefundsAfterPeriod);
                }
                return this._ExpenditureRefundsAfterPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureRefundsBeforePeriod
        {
            get
            {
                if (this._ExpenditureRefundsBeforePeriod == null)
                {
                     this._ExpenditureRefundsBeforePeriod = CreateDescDecimal(_ID_ExpenditureRefundsBeforePeriod, _CL_ExpenditureRefundsBeforePeriod, "ExpenditureRefundsBeforePeriod", 2, GetDerivation_ExpenditureRefundsBeforePeriod);
                }
                return this._ExpenditureRefundsBeforePeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureRefundsThisPeriod
        {
            get
            {
                if (this._ExpenditureRefundsThisPeriod == null)
                {
                     this._ExpenditureRefundsThisPeriod = CreateDescDecimal(_ID_ExpenditureRefundsThisPeriod, _CL_ExpenditureRefundsThisPeriod, "ExpenditureRefundsThisPeriod", 2, GetDerivation_ExpenditureRefundsThisPeriod);
                }
                return this._ExpenditureRefundsThisPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureRefundsThruPeriodEnd
        {
            get
            {
                if (this._ExpenditureRefundsThruPeriodEnd == null)
                {
                     this._ExpenditureRefundsThruPeriodEnd = CreateDescDecimal(_ID_ExpenditureRefundsThruPeriodEnd, _CL_ExpenditureRefundsThruPeriodEnd, "ExpenditureRefundsThruPeriodEnd", 2, GetDerivation_ExpenditureRefundsThruPeriodEnd);
                }
                return this._ExpenditureRefundsThruPeriodEnd;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal Expenditures
        {
            get
            {
                if (this._Expenditures == null)
                {
                     this._Expenditures = CreateDescDecimal(_ID_Expenditures, _CL_Expenditures, "Expenditures", 2, GetDerivation_Expenditures);
                }
                return this._Expenditures;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresBeforePeriod
        {
            get
            {
                if (this._ExpendituresBeforePeriod == null)
                {
                     this._ExpendituresBeforePeriod = CreateDescDecimal(_ID_ExpendituresBeforePeriod, _CL_ExpendituresBeforePeriod, "ExpendituresBeforePeriod", 2, GetDerivation_ExpendituresBeforePeriod);
                }
                return this._ExpendituresBeforePeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresThisPeriod
        {
            get
            {
                if (this._ExpendituresThisPeriod == null)
                {
                     this._ExpendituresThisPeriod = CreateDescDecimal(_ID_ExpendituresThisPeriod, _CL_ExpendituresThisPeriod, "ExpendituresThisPeriod", 2, GetDerivation_ExpendituresThisPeriod);
                }
                return this._ExpendituresThisPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresThruPeriodEnd
        {
            get
            {
                if (this._ExpendituresThruPeriodEnd == null)
                {
                     this._ExpendituresThruPeriodEnd = CreateDescDecimal(_ID_ExpendituresThruPeriodEnd, _CL_ExpendituresThruPeriodEnd, "ExpendituresThruPeriodEnd", 2, GetDerivation_ExpendituresThruPeriodEnd);
                }
                return this._ExpendituresThruPeriodEnd;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal FinalAmount
        {
            get
            {
                if (this._FinalAmount == null)
                {
                     this._FinalAmount = CreateDescDecimal(_ID_FinalAmount, _CL_FinalAmount, "FinalAmount", 2);
                }
                return this._FinalAmount;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal FinalAmountBeforePeriod
        {
            get
            {
                if (this._FinalAmountBeforePeriod == null)
                {
                     this._FinalAmountBeforePeriod = CreateDescDecimal(_ID_FinalAmountBeforePeriod, _CL_FinalAmountBeforePeriod, "FinalAmountBeforePeriod", 2, GetDerivation_FinalAmountBeforePeriod);
                }
                return this._FinalAmountBeforePeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal FinalAmountThisPeriod
        {
            get
            {
                if (this._FinalAmountThisPeriod == null)
                {
                     this._FinalAmountThisPeriod = CreateDescDecimal(_ID_FinalAmountThisPeriod, _CL_FinalAmountThisPeriod, "FinalAmountThisPeriod", 2, GetDerivation_FinalAmountThisPeriod);
                }
                return this._FinalAmountThisPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal FinalAmountThruPeriodEnd
        {
            get
            {
                if (this._FinalAmountThruPeriodEnd == null)
                {
                     this._FinalAmountThruPeriodEnd = CreateDescDecimal(_ID_FinalAmountThruPeriodEnd, _CL_FinalAmountThruPeriodEnd, "FinalAmountThruPeriodEnd", 2, GetDerivation_FinalAmountThruPeriodEnd);
                }
                return this._FinalAmountThruPeriodEnd;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MemoExpenditures
        {
            get
            {
                if (this._MemoExpenditures == null)
                {
                     this._MemoExpenditures = CreateDescDecimal(_ID_MemoExpenditures, _CL_MemoExpenditures, "MemoExpenditures", 2, GetDerivation_MemoExpenditures);
                }
                return this._MemoExpenditures;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMemoExpenditures
        {
            get
            {
                if (this._NonMemoExpenditures == null)
                {
                     this._NonMemoExpenditures = CreateDescDecimal(_ID_NonMemoExpenditures, _CL_NonMemoExpenditures, "NonMemoExpenditures", 2, GetDerivation_NonMemoExpenditures);
                }
                return this._NonMemoExpenditures;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMemoExpendituresBeforePeriod
        {
            get
            {
                if (this._NonMemoExpendituresBeforePeriod == null)
                {
                     this._NonMemoExpendituresBeforePeriod = CreateDescDecimal(_ID_NonMemoExpendituresBeforePeriod, _CL_NonMemoExpendituresBeforePeriod, "NonMemoExpendituresBeforePeriod", 2, GetDerivation_NonMemoExpendituresBeforePeriod);
                }
                return this._NonMemoExpendituresBeforePeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMemoExpendituresThisPeriod
        {
            get
            {
                if (this._NonMemoExpendituresThisPeriod == null)
                {
                     this._NonMemoExpendituresThisPeriod = CreateDescDecimal(_ID_NonMemoExpendituresThisPeriod, _CL_NonMemoExpendituresThisPeriod, "NonMemoExpendituresThisPeriod", 2, GetDerivation_NonMemoExpendituresThisPeriod);
                }
                return this._NonMemoExpendituresThisPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMemoExpendituresThruPeriodEnd
        {
            get
            {
                if (this._NonMemoExpendituresThruPeriodEnd == null)
                {
                     this._NonMemoExpendituresThruPeriodEnd = CreateDescDecimal(_ID_NonMemoExpendituresThruPeriodEnd, _CL_NonMemoExpendituresThruPeriodEnd, "NonMemoExpendituresThruPeriodEnd", 2, GetDerivation_NonMemoExpendituresThruPeriodEnd);
                }
                return this._NonMemoExpendituresThruPeriodEnd;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal OriginalAmount
        {
            get
            {
                if (this._OriginalAmount == null)
                {
                     this._OriginalAmount = CreateDescDecimal(_ID_OriginalAmount, _CL_OriginalAmount, "OriginalAmount", 2);
                }
                return this._OriginalAmount;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OriginalAmountBeforePeriod
        {
            get
            {
                if (this._OriginalAmountBeforePeriod == null)
                {
                     this._OriginalAmountBeforePeriod = CreateDescDecimal(_ID_OriginalAmountBeforePeriod, _CL_OriginalAmountBeforePeriod, "OriginalAmountBeforePeriod", 2, GetDerivation_OriginalAmountBeforePeriod);
                }
                return this._OriginalAmountBeforePeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OriginalAmountThisPeriod
        {
            get
            {
                if (this._OriginalAmountThisPeriod == null)
                {
                     this._OriginalAmountThisPeriod = CreateDescDecimal(_ID_OriginalAmountThisPeriod, _CL_OriginalAmountThisPeriod, "OriginalAmountThisPeriod", 2, GetDerivation_OriginalAmountThisPeriod);
                }
                return this._OriginalAmountThisPeriod;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OriginalAmountThruPeriodEnd
        {
            get
            {
                if (this._OriginalAmountThruPeriodEnd == null)
                {
                     this._OriginalAmountThruPeriodEnd = CreateDescDecimal(_ID_OriginalAmountThruPeriodEnd, _CL_OriginalAmountThruPeriodEnd, "OriginalAmountThruPeriodEnd", 2, GetDerivation_OriginalAmountThruPeriodEnd);
                }
                return this._OriginalAmountThruPeriodEnd;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal TotalBeginPeriodExpenditureRefunds
        {
            get
            {
                if (this._TotalBeginPeriodExpenditureRefunds == null)
                {
                     this._TotalBeginPeriodExpenditureRefunds = CreateDescDecimal(_ID_TotalBeginPeriodExpenditureRefunds, _CL_TotalBeginPeriodExpenditureRefunds, "TotalBeginPeriodExpenditureRefunds", 2, GetDerivation_TotalBeginPeriodExpenditureRefunds);
                }
                return this._TotalBeginPeriodExpenditureRefunds;
            }
        }
        /// <summary>
        /// The SQL is the same as GetDerivation_ExpenditureRefunds: every refund row for the
        /// invoice, with no date bound.
        /// </summary>
        public string GetDerivation_TotalBeginPeriodExpenditureRefunds()
        {
             return GetSql_Sum("TB011643", "CL011644", "CL011653", null);
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal TotalBeginPeriodExpenditures
        {
            get
            {
                if (this._TotalBeginPeriodExpenditures == null)
                {
                     this._TotalBeginPeriodExpenditures = CreateDescDecimal(_ID_TotalBeginPeriodExpenditures, _CL_TotalBeginPeriodExpenditures, "TotalBeginPeriodExpenditures", 2, GetDerivation_TotalBeginPeriodExpenditures);
                }
                return this._TotalBeginPeriodExpenditures;
            }
        }
        /// <summary>
        /// The SQL is the same as GetDerivation_Expenditures: every TB011007 row for the invoice,
        /// with no date bound.
        /// </summary>
        public string GetDerivation_TotalBeginPeriodExpenditures()
        {
             return GetSql_Sum("TB011007", "CL011008", "CL011015", null);
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger AccountFecTypeId
        {
            get
            {
                if (this._AccountFecTypeId == null)
                {
                     this._AccountFecTypeId = CreateDescInteger(_ID_AccountFecTypeId, _CL_AccountFecTypeId, "AccountFecTypeId");
                }
                return this._AccountFecTypeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ActivityId
        {
            get
            {
                if (this._ActivityId == null)
                {
                     this._ActivityId = CreateDescInteger(_ID_ActivityId, _CL_ActivityId, "ActivityId");
                }
                return this._ActivityId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CandidateXId
        {
            get
            {
                if (this._CandidateXId == null)
                {
                     this._CandidateXId = CreateDescInteger(_ID_CandidateXId, _CL_CandidateXId, "CandidateXId");
                }
                return this._CandidateXId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CommunicationClassId
        {
            get
            {
                if (this._CommunicationClassId == null)
                {
                     this._CommunicationClassId = CreateDescInteger(_ID_CommunicationClassId, _CL_CommunicationClassId, "CommunicationClassId");
                }
                return this._CommunicationClassId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CommunicationTypeId
        {
            get
            {
                if (this._CommunicationTypeId == null)
                {
                     this._CommunicationTypeId = CreateDescInteger(_ID_CommunicationTypeId, _CL_CommunicationTypeId, "CommunicationTypeId");
                }
                return this._CommunicationTypeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CoordinatedCommitteeId
        {
            get
            {
                if (this._CoordinatedCommitteeId == null)
                {
                     this._CoordinatedCommitteeId = CreateDescInteger(_ID_CoordinatedCommitteeId, _CL_CoordinatedCommitteeId, "CoordinatedCommitteeId");
                     ((ExtCore_DescObj)this._CoordinatedCommitteeId).NullAllowed = true;
                }
                return this._CoordinatedCommitteeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ElectionDayExpId
        {
            get
            {
                if (this._ElectionDayExpId == null)
                {
                     this._ElectionDayExpId = CreateDescInteger(_ID_ElectionDayExpId, _CL_ElectionDayExpId, "ElectionDayExpId");
                }
                return this._ElectionDayExpId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ElectionId
        {
            get
            {
                if (this._ElectionId == null)
                {
                     this._ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId");
                }
                return this._ElectionId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger EventId
        {
            get
            {
                if (this._EventId == null)
                {
                     this._EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");
                     ((ExtCore_DescObj)this._EventId).NullAllowed = true;
                }
                return this._EventId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ExpenditureCategoryId
        {
            get
            {
                if (this._ExpenditureCategoryId == null)
                {
                     this._ExpenditureCategoryId = CreateDescInteger(_ID_ExpenditureCategoryId, _CL_ExpenditureCategoryId, "ExpenditureCategoryId");
                }
                return this._ExpenditureCategoryId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ExpenditureTypeId
        {
            get
            {
                if (this._ExpenditureTypeId == null)
                {
                     this._ExpenditureTypeId = CreateDescInteger(_ID_ExpenditureTypeId, _CL_ExpenditureTypeId, "ExpenditureTypeId");
                }
                return this._ExpenditureTypeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ImportReferenceKey
        {
            get
            {
                if (this._ImportReferenceKey == null)
                {
                     this._ImportReferenceKey = CreateDescInteger(_ID_ImportReferenceKey, _CL_ImportReferenceKey, "ImportReferenceKey");
                     ((ExtCore_DescObj)this._ImportReferenceKey).NullAllowed = true;
                }
                return this._ImportReferenceKey;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger InvoiceDateDay
        {
            get
            {
                if (this._InvoiceDateDay == null)
                {
                     this._InvoiceDateDay = CreateDescInteger(_ID_InvoiceDateDay, _CL_InvoiceDateDay, "InvoiceDateDay", GetDerivation_InvoiceDay);
                }
                return this._InvoiceDateDay;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger InvoiceDateMonth
        {
            get
            {
                if (this._InvoiceDateMonth == null)
                {
                     this._InvoiceDateMonth = CreateDescInteger(_ID_InvoiceDateMonth, _CL_InvoiceDateMonth, "InvoiceDateMonth", GetDerivation_InvoiceMonth);
                }
                return this._InvoiceDateMonth;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger InvoiceDateYear
        {
            get
            {
                if (this._InvoiceDateYear == null)
                {
                     this._InvoiceDateYear = CreateDescInteger(_ID_InvoiceDateYear, _CL_InvoiceDateYear, "InvoiceDateYear", GetDerivation_InvoiceYear);
                }
                return this._InvoiceDateYear;
            }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger InvoiceId
        {
            get
            {
                if (this._InvoiceId == null)
                {
                     // The identity column. Load and SetIdentity write it explicitly through
                     // descintegerIdentity while identity insert is on.
                     this._InvoiceId = CreateDescInteger_Identity(_ID_InvoiceId, _CL_InvoiceId, "InvoiceId");
                }
                return this._InvoiceId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger PayeeId
        {
            get
            {
                if (this._PayeeId == null)
                {
                     this._PayeeId = CreateDescInteger(_ID_PayeeId, _CL_PayeeId, "PayeeId");
                }
                return this._PayeeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger RedesignatedInvoiceId
        {
            get
            {
                if (this._RedesignatedInvoiceId == null)
                {
                     this._RedesignatedInvoiceId = CreateDescInteger(_ID_RedesignatedInvoiceId, _CL_RedesignatedInvoiceId, "RedesignatedInvoiceId");
                }
                return this._RedesignatedInvoiceId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger RedesignationInvoiceId
        {
            get
            {
                if (this._RedesignationInvoiceId == null)
                {
                     this._RedesignationInvoiceId = CreateDescInteger(_ID_RedesignationInvoiceId, _CL_RedesignationInvoiceId, "RedesignationInvoiceId");
                }
                return this._RedesignationInvoiceId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ReturnedCheckInvoiceId
        {
            get
            {
                if (this._ReturnedCheckInvoiceId == null)
                {
                     this._ReturnedCheckInvoiceId = CreateDescInteger(_ID_ReturnedCheckInvoiceId, _CL_ReturnedCheckInvoiceId, "ReturnedCheckInvoiceId");
                     ((ExtCore_DescObj)this._ReturnedCheckInvoiceId).NullAllowed = true;
                }
                return this._ReturnedCheckInvoiceId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ReturnedCheckTransactionId
        {
            get
            {
                if (this._ReturnedCheckTransactionId == null)
                {
                     this._ReturnedCheckTransactionId = CreateDescInteger(_ID_ReturnedCheckTransactionId, _CL_ReturnedCheckTransactionId, "ReturnedCheckTransactionId");
                     ((ExtCore_DescObj)this._ReturnedCheckTransactionId).NullAllowed = true;
                }
                return this._ReturnedCheckTransactionId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger StateExpenditureCategoryId
        {
            get
            {
                if (this._StateExpenditureCategoryId == null)
                {
                     this._StateExpenditureCategoryId = CreateDescInteger(_ID_StateExpenditureCategoryId, _CL_StateExpenditureCategoryId, "StateExpenditureCategoryId");
                     ((ExtCore_DescObj)this._StateExpenditureCategoryId).NullAllowed = true;
                }
                return this._StateExpenditureCategoryId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString AllocatedState
        {
            get
            {
                if (this._AllocatedState == null)
                {
                     this._AllocatedState = CreateDescString(_ID_AllocatedState, _CL_AllocatedState, "AllocatedState", 50);
                }
                // The same order as the list: date first, then id.
                return this._AllocatedState;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString CommunicationType
        {
            get
            {
                if (this._CommunicationType == null)
                {
                     this._CommunicationType = CreateDescString(_ID_CommunicationType, _CL_CommunicationType, "CommunicationType", 50);
                }
                return this._CommunicationType;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString ConduitOrganization
        {
            get
            {
                if (this._ConduitOrganization == null)
                {
                     this._ConduitOrganization = CreateDescString(_ID_ConduitOrganization, _CL_ConduitOrganization, "ConduitOrganization", 50, true, false);
                }
                return this._ConduitOrganization;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (this._Description == null)
                {
                     this._Description = CreateDescString(_ID_Description, _CL_Description, "Description", 100, true, true);
                }
                return this._Description;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Memo
        {
            get
            {
                if (this._Memo == null)
                {
                     this._Memo = CreateDescString(_ID_Memo, _CL_Memo, "Memo", 50, true, true);
                }
                return this._Memo;
            }
        }
        public const int _ID_AccountFecTypeId = 21327;
        public const int _ID_ActivityId = 10979;
        public const int _ID_AdjustedAmount = 51398;
        public const int _ID_AdjustmentsLegacy = 45322;
        public const int _ID_AllocatedState = 42134;
        public const int _ID_Balance = 10981;
        public const int _ID_BalanceAtPeriodEnd = 45795;
        public const int _ID_BalanceAtPeriodStart = 45794;
        public const int _ID_CandidateXId = 10982;
        public const int _ID_CashExpenditures = 45950;
        public const int _ID_CashExpendituresBeforePeriod = 45951;
        public const int _ID_CashExpendituresThisPeriod = 45952;
        public const int _ID_CashExpendituresThruPeriodEnd = 45953;
        public const int _ID_CommunicationClassId = 10983;
        public const int _ID_CommunicationType = 10984;
        public const int _ID_CommunicationTypeId = 10985;
        public const int _ID_ConduitOrganization = 42317;
        public const int _ID_CoordinatedCommitteeId = 52713;
        public const int _ID_CreditCardDetailExp = 50316;
        public const int _ID_CreditCardDetailExpBeforePeriod = 51420;
        public const int _ID_CreditCardDetailExpThisPeriod = 51421;
        public const int _ID_CreditCardDetailExpThruPeriodEnd = 51422;
        public const int _ID_CreditCardExpenditures = 51423;
        public const int _ID_CreditCardExpendituresBeforePeriod = 51428;
        public const int _ID_CreditCardExpendituresThisPeriod = 51429;
        public const int _ID_CreditCardExpendituresThruPeriodEnd = 51430;
        public const int _ID_CreditCardPayment = 43292;
        public const int _ID_DateLastUpdated = 10987;
        public const int _ID_Deductions = 51397;
        public const int _ID_DeductionsBeforePeriod = 51400;
        public const int _ID_DeductionsThisPeriod = 51399;
        public const int _ID_DeductionsThruPeriodEnd = 51401;
        public const int _ID_Description = 10988;
        public const int _ID_ElectionDayExpId = 42315;
        public const int _ID_ElectionId = 10989;
        public const int _ID_EventId = 42410;
        public const int _ID_ExpenditureCategoryId = 10991;
        public const int _ID_ExpenditureRefunds = 43886;
        public const int _ID_ExpenditureRefundsAfterPeriod = 46940;
        public const int _ID_ExpenditureRefundsBeforePeriod = 45800;
        public const int _ID_ExpenditureRefundsThisPeriod = 45799;
        public const int _ID_ExpenditureRefundsThruPeriodEnd = 45801;
        public const int _ID_Expenditures = 43885;
        public const int _ID_ExpendituresBeforePeriod = 45797;
        public const int _ID_ExpendituresThisPeriod = 45796;
        public const int _ID_ExpendituresThruPeriodEnd = 45798;
        public const int _ID_ExpenditureTypeId = 10990;
        public const int _ID_FinalAmount = 10980;
        public const int _ID_FinalAmountBeforePeriod = 45802;
        public const int _ID_FinalAmountThisPeriod = 45803;
        public const int _ID_FinalAmountThruPeriodEnd = 45804;
        public const int _ID_HKFlag = 10992;
        public const int _ID_ImportReferenceKey = 9007;
        public const int _ID_InvoiceDate = 10986;
        public const int _ID_InvoiceDateDay = 50319;
        public const int _ID_InvoiceDateMonth = 50318;
        public const int _ID_InvoiceDateYear = 50317;
        public const int _ID_InvoiceId = 10993;
        public const int _ID_Memo = 10994;
        public const int _ID_MemoExpenditures = 50315;
        public const int _ID_NonMemoExpenditures = 51419;
        public const int _ID_NonMemoExpendituresBeforePeriod = 51465;
        public const int _ID_NonMemoExpendituresThisPeriod = 51466;
        public const int _ID_NonMemoExpendituresThruPeriodEnd = 51467;
        public const int _ID_OriginalAmount = 21065;
        public const int _ID_OriginalAmountBeforePeriod = 45805;
        public const int _ID_OriginalAmountThisPeriod = 45806;
        public const int _ID_OriginalAmountThruPeriodEnd = 45807;
        public const int _ID_Paid = 10995;
        public const int _ID_PayeeId = 10996;
        public const int _ID_Redesignated = 10997;
        public const int _ID_RedesignatedInvoiceId = 10998;
        public const int _ID_Redesignation = 10999;
        public const int _ID_RedesignationInvoiceId = 11000;
        public const int _ID_Reported = 11001;
        public const int _ID_ReturnedCheck = 11002;
        public const int _ID_ReturnedCheckInvoiceId = 11003;
        public const int _ID_ReturnedCheckTransactionId = 11004;
        public const int _ID_Selected = 11005;
        public const int _ID_StateDate1 = 52712;
        public const int _ID_StateExpenditureCategoryId = 52705;
        public const int _ID_SupportOpposeFlag = 11006;
        public const int _ID_TotalBeginPeriodExpenditureRefunds = 43888;
        public const int _ID_TotalBeginPeriodExpenditures = 43889;
        public const string _CL_AccountFecTypeId = "CL021327";
        public const string _CL_ActivityId = "CL010979";
        public const string _CL_AdjustedAmount = "CL051398";
        public const string _CL_AdjustmentsLegacy = "CL045322";
        public const string _CL_AllocatedState = "CL042134";
        public const string _CL_Balance = "CL010981";
        public const string _CL_BalanceAtPeriodEnd = "CL045795";
        public const string _CL_BalanceAtPeriodStart = "CL045794";
        public const string _CL_CandidateXId = "CL010982";
        public const string _CL_CashExpenditures = "CL045950";
        public const string _CL_CashExpendituresBeforePeriod = "CL045951";
        public const string _CL_CashExpendituresThisPeriod = "CL045952";
        public const string _CL_CashExpendituresThruPeriodEnd = "CL045953";
        public const string _CL_CommunicationClassId = "CL010983";
        public const string _CL_CommunicationType = "CL010984";
        public const string _CL_CommunicationTypeId = "CL010985";
        public const string _CL_ConduitOrganization = "CL042317";
        public const string _CL_CoordinatedCommitteeId = "CL052713";
        public const string _CL_CreditCardDetailExp = "CL050316";
        public const string _CL_CreditCardDetailExpBeforePeriod = "CL051420";
        public const string _CL_CreditCardDetailExpThisPeriod = "CL051421";
        public const string _CL_CreditCardDetailExpThruPeriodEnd = "CL051422";
        public const string _CL_CreditCardExpenditures = "CL051423";
        public const string _CL_CreditCardExpendituresBeforePeriod = "CL051428";
        public const string _CL_CreditCardExpendituresThisPeriod = "CL051429";
        public const string _CL_CreditCardExpendituresThruPeriodEnd = "CL051430";
        public const string _CL_CreditCardPayment = "CL043292";
        public const string _CL_DateLastUpdated = "CL010987";
        public const string _CL_Deductions = "CL051397";
        public const string _CL_DeductionsBeforePeriod = "CL051400";
        public const string _CL_DeductionsThisPeriod = "CL051399";
        public const string _CL_DeductionsThruPeriodEnd = "CL051401";
        public const string _CL_Description = "CL010988";
        public const string _CL_ElectionDayExpId = "CL042315";
        public const string _CL_ElectionId = "CL010989";
        public const string _CL_EventId = "CL042410";
        public const string _CL_ExpenditureCategoryId = "CL010991";
        public const string _CL_ExpenditureRefunds = "CL043886";
        public const string _CL_ExpenditureRefundsAfterPeriod = "CL046940";
        public const string _CL_ExpenditureRefundsBeforePeriod = "CL045800";
        public const string _CL_ExpenditureRefundsThisPeriod = "CL045799";
        public const string _CL_ExpenditureRefundsThruPeriodEnd = "CL045801";
        public const string _CL_Expenditures = "CL043885";
        public const string _CL_ExpendituresBeforePeriod = "CL045797";
        public const string _CL_ExpendituresThisPeriod = "CL045796";
        public const string _CL_ExpendituresThruPeriodEnd = "CL045798";
        public const string _CL_ExpenditureTypeId = "CL010990";
        public const string _CL_FinalAmount = "CL010980";
        public const string _CL_FinalAmountBeforePeriod = "CL045802";
        public const string _CL_FinalAmountThisPeriod = "CL045803";
        public const string _CL_FinalAmountThruPeriodEnd = "CL045804";
        public const string _CL_HKFlag = "CL010992";
        public const string _CL_ImportReferenceKey = "CL009007";
        public const string _CL_InvoiceDate = "CL010986";
        public const string _CL_InvoiceDateDay = "CL050319";
        public const string _CL_InvoiceDateMonth = "CL050318";
        public const string _CL_InvoiceDateYear = "CL050317";
        public const string _CL_InvoiceId = "CL010993";
        public const string _CL_Memo = "CL010994";
        public const string _CL_MemoExpenditures = "CL050315";
        public const string _CL_NonMemoExpenditures = "CL051419";
        public const string _CL_NonMemoExpendituresBeforePeriod = "CL051465";
        public const string _CL_NonMemoExpendituresThisPeriod = "CL051466";
        public const string _CL_NonMemoExpendituresThruPeriodEnd = "CL051467";
        public const string _CL_OriginalAmount = "CL021065";
        public const string _CL_OriginalAmountBeforePeriod = "CL045805";
        public const string _CL_OriginalAmountThisPeriod = "CL045806";
        public const string _CL_OriginalAmountThruPeriodEnd = "CL045807";
        public const string _CL_Paid = "CL010995";
        public const string _CL_PayeeId = "CL010996";
        public const string _CL_Redesignated = "CL010997";
        public const string _CL_RedesignatedInvoiceId = "CL010998";
        public const string _CL_Redesignation = "CL010999";
        public const string _CL_RedesignationInvoiceId = "CL011000";
        public const string _CL_Reported = "CL011001";
        public const string _CL_ReturnedCheck = "CL011002";
        public const string _CL_ReturnedCheckInvoiceId = "CL011003";
        public const string _CL_ReturnedCheckTransactionId = "CL011004";
        public const string _CL_Selected = "CL011005";
        public const string _CL_StateDate1 = "CL052712";
        public const string _CL_StateExpenditureCategoryId = "CL052705";
        public const string _CL_SupportOpposeFlag = "CL011006";
        public const string _CL_TotalBeginPeriodExpenditureRefunds = "CL043888";
        public const string _CL_TotalBeginPeriodExpenditures = "CL043889";
        public TrlCore_SqlTable_AriExp sqlariexp;
        public TrlCore_SqlTable_Candidate sqlcandidate;
        public TrlCore_SqlTable_Election sqlelection;
        public TrlCore_SqlTable_Event sqlevent;
        public TrlCore_SqlTable_ExpenditureCategory sqlexpenditurecategory;
        public TrlCore_SqlTable_ExpenditureType sqlexpendituretype;
        public TrlCore_SqlTable_Payee sqlpayee;
        public TrlCore_SqlTable_Payee sqlpayeeMemo;
        public TrlCore_SqlTable_StateExpenditureCategory sqlstateexpenditurecategory;
        public TrlCore_SqlTable_Invoice(TrlCore_Context context) : base(context){}
        public TrlCore_SqlTable_Invoice(TrlCore_Context context, bool flgSelect) : base(context, flgSelect){}
        public TrlCore_SqlTable_Invoice(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase){}
        public TrlCore_SqlTable_Invoice(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect){}
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }
        /// <summary>
        /// Left empty on purpose: each descriptor is created on first access by its property.
        /// </summary>
        public override void CreateDescriptors()
        {
        }
        /// <summary>
        /// Runs only while no extension is attached, so repeated calls do not request another
        /// instance.
        /// </summary>
        public override void CreateTableExtension()
        {
             if (this._TableExtension == null)
                 this.context.global.TableExtensions.GetInstance_Invoice(this);
        }
        public override void DefineConstraints()
        {
             // PayeeId is the only constraint whose target column name is resolved through GetName
             // with this context; the others use fixed names.
             DefineConstraint_Foreign((ExtCore_DescObj)PayeeId, "TB010966", ExtCore_SqlTable.GetName((ExtCore_Context)this.context, "CL010972"));
             DefineConstraint_Foreign((ExtCore_DescObj)ElectionId, "TB010656", "CL010653");
             DefineConstraint_Foreign((ExtCore_DescObj)ExpenditureTypeId, "TB011053", "CL011038");
             DefineConstraint_Foreign((ExtCore_DescObj)EventId, "TB011277", "CL011279");
             DefineConstraint_Foreign((ExtCore_DescObj)ExpenditureCategoryId, "TB011054", "CL011036");
             // TB010978 is this table's own name (see SetTableInfo), so a returned check invoice
             // must point at another invoice row.
             DefineConstraint_Foreign((ExtCore_DescObj)ReturnedCheckInvoiceId, "TB010978", _CL_InvoiceId);
             DefineConstraint_Foreign((ExtCore_DescObj)ReturnedCheckTransactionId, "TB011368", "CL011378");
             // Without a logon committee, both the committee check and the Aristotle constraint
             // are skipped.
             if (context.global.sqlcommitteeLogon != null)
             {
                  // Any logon committee other than id 1 stops constraint setup with an exception
                  // before the passive constraints are defined.
                  if (context.global.sqlcommitteeLogon.CommitteeId.Data != 1)
                       throw new ExtCore_Exception();
                  if (context.global.sqlcommitteeLogon.AristotleConversion.Data)
                       DefineConstraints_Aristotle();
             }
             // Candidate and the redesignation links get passive foreign constraints; the two
             // invoice links point back at this same table.
             DefinePassiveConstraint_Foreign((ExtCore_DescObj)CandidateXId, "TB017475", "CL017483");
             DefinePassiveConstraint_Foreign((ExtCore_DescObj)RedesignatedInvoiceId, "TB010978", _CL_InvoiceId);
             DefinePassiveConstraint_Foreign((ExtCore_DescObj)RedesignationInvoiceId, "TB010978", _CL_InvoiceId);
        }
        public void DefineConstraints_Aristotle()
        {
             DefineConstraint_Foreign((ExtCore_DescObj)ImportReferenceKey, "TB008733", "CL008685");
        }
        /// <summary>
        /// A linear scan over the rows already loaded in dtable, not a database query. Each GetData
        /// call loads a row into the descriptors, so after a match the matching row stays current.
        /// Returns 0 when no loaded row matches.
        /// </summary>
        public int FindCategoryID(int intInvoiceId)
        {
             for (int intRowNum = 0; intRowNum < dtable.Rows.Count; intRowNum++)
             {
                   GetData(intRowNum);
                   if (InvoiceId.Data == intInvoiceId)
                        return ExpenditureCategoryId.Data;
             }
             return 0;
        }
        public int FindElectionID(int intInvoiceId)
        {
             for (int intRowNum = 0; intRowNum < dtable.Rows.Count; intRowNum++)
             {
                   GetData(intRowNum);
                   if (InvoiceId.Data == intInvoiceId)
                        return ElectionId.Data;
             }
             return 0;
        }
        /// <summary>
        /// Leaves the matching row loaded. On a miss, the last scanned row stays loaded, and
        /// nothing is loaded at all when dtable has no rows.
        /// </summary>
        public void FindInvoice(int intInvoiceId)
        {
             for (int intRowNum = 0; intRowNum < dtable.Rows.Count; intRowNum++)
             {
                   GetData(intRowNum);
                   if (InvoiceId.Data == intInvoiceId)
                        return;
             }
        }
        public int FindTypeID(int intInvoiceId)
        {
             for (int intRowNum = 0; intRowNum < dtable.Rows.Count; intRowNum++)
             {
                   GetData(intRowNum);
                   if (InvoiceId.Data == intInvoiceId)
                        return ExpenditureTypeId.Data;
             }
             return 0;
        }
        public string GetDerivation_AdjustedAmount()
        {
             string strDeductions = GetDerivation_Deductions();
             // Uses the unbounded Deductions total, so all deductions are subtracted whatever
             // their date. For example, 500 original with deductions of 30 and 20 gives (500 - 50)
             // = 450.
             return "(" + OriginalAmount.SqlColName + " - " + strDeductions + ")";
        }
        public string GetDerivation_AdjustmentsLegacy()
        {
             // OriginalAmount minus FinalAmount, written with the literal column names
             // _CL_OriginalAmount and _CL_FinalAmount instead of their SqlColName. Renaming those
             // columns will not update this expression. For example, 500 original and 450 final
             // gives 50.
             return "CL021065-CL010980";
        }
        public string GetDerivation_BalanceAtPeriodEnd()
        {
             string strOriginalAmountThruPeriodEnd = GetDerivation_OriginalAmountThruPeriodEnd();
             string strCashExpendituresThruPeriodEnd = GetDerivation_CashExpendituresThruPeriodEnd();
             string strCreditCardDetailExpThruPeriodEnd = GetDerivation_CreditCardDetailExpThruPeriodEnd();
             string strExpenditureRefundsThruPeriodEnd = GetDerivation_ExpenditureRefundsThruPeriodEnd();
             string strDeductionsThruPeriodEnd = GetDerivation_DeductionsThruPeriodEnd();
             // Balance at period end = original amount through period end, minus deductions, cash
             // payments and credit card detail payments through period end, plus refunds through
             // period end. For example, 1000 original, 50 deducted, 300 cash, 100 by card and 20
             // refunded gives 1000 - 50 - 300 - 100 + 20 = 570. Each subtotal is a SQL SUM, which
             // returns NULL when no rows match, so every subtotal is wrapped in ISNULL(...,0).
             // Without that, one invoice with no refunds would make its whole balance NULL.
             return "(" + strOriginalAmountThruPeriodEnd + " - ISNULL(" + strDeductionsThruPeriodEnd + ",0) - ISNULL(" + strCashExpendituresThruPeriodEnd + ",0) - ISNULL(" + strCreditCardDetailExpThruPeriodEnd + ",0) + ISNULL(" + strExpenditureRefundsThruPeriodEnd + ",0))";
        }
        public string GetDerivation_BalanceAtPeriodStart()
        {
             string strOriginalAmountBeforePeriod = GetDerivation_OriginalAmountBeforePeriod();
             string strCashExpendituresBeforePeriod = GetDerivation_CashExpendituresBeforePeriod();
             string strCreditCardDetailExpBeforePeriod = GetDerivation_CreditCardDetailExpBeforePeriod();
             string strExpenditureRefundsBeforePeriod = GetDerivation_ExpenditureRefundsBeforePeriod();
             string strDeductionsBeforePeriod = GetDerivation_DeductionsBeforePeriod();
             // Same formula as BalanceAtPeriodEnd, but every subtotal is cut off before the period
             // start. With 800 original, 0 deducted, 200 cash, 0 by card and 0 refunded, the start
             // balance is 600.
             string strReturnValue = "(" + strOriginalAmountBeforePeriod + " - ISNULL(" + strDeductionsBeforePeriod + ",0) - ISNULL(" + strCashExpendituresBeforePeriod + ",0) - ISNULL(" + strCreditCardDetailExpBeforePeriod + ",0) + ISNULL(" + strExpenditureRefundsBeforePeriod + ",0))";
             // The bound is the day before datetimePeriodStart, so the ThisPeriod range begins
             // where this window ends. With a period starting on the 1st of a month, the
             // before-period cut-off is the last day of the previous month.
             string strRel = ExtCore_SqlTable.StringFromDateTo(context, InvoiceDate, datetimePeriodStart.AddDays(-1));
             // The CASE limits the start balance to invoices dated before the period. An invoice
             // dated inside or after the period gets 0, not a negative figure built from its
             // payments.
             return "(CASE WHEN " + strRel + " THEN " + strReturnValue + " ELSE 0 END)";
        }
        public string GetDerivation_CashExpenditures()
        {
             // The inner join drops TB011007 rows that have no matching TB011331 row. Cash, credit
             // card, memo and non-memo sums can therefore total less than Expenditures, which
             // reads TB011007 alone.
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             // Cash means CL007848 = 0 and CL01138 not 4. The credit card derivations take exactly
             // the rows with CL01138 = 4, so a row lands in one group or the other, never both.
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL007848", "=", 0);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL01138 ", "<>", 4);
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        public string GetDerivation_CashExpendituresBeforePeriod()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             // Comparing against this row's InvoiceId column makes the subselect correlated, so it
             // runs once per invoice row. The period variants are built as inline subselects
             // rather than through GetSql_Sum so they can add the date test.
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011015", "=", InvoiceId.SqlColName, false);
             // The date test is on CL011011, bounded by the day before the period start, like
             // every other BeforePeriod column.
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodStart.AddDays(-1)));
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL007848", "=", 0);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL01138 ", "<>", 4);
             // With no matching rows this yields NULL, not 0. Callers that do arithmetic on it
             // must wrap it, as the balance derivations do.
             return "(SELECT SUM (CL011008) FROM " + strFrom + " WHERE " + strRel + ")";
        }
        public string GetDerivation_CashExpendituresThisPeriod()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011015", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateRange(context, this, "CL011011", datetimePeriodStart, datetimePeriodEnd));
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL007848", "=", 0);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL01138 ", "<>", 4);
             return "(SELECT SUM (CL011008) FROM " + strFrom + " WHERE " + strRel + ")";
        }
        public string GetDerivation_CashExpendituresThruPeriodEnd()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011015", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodEnd));
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL007848", "=", 0);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL01138 ", "<>", 4);
             return "(SELECT SUM (CL011008) FROM " + strFrom + " WHERE " + strRel + ")";
        }
        public string GetDerivation_CreditCardDetailExp()
        {
             // The third argument of GetSql_Sum is the column matched to this invoice. Here it is
             // CL016248, while the period variants below match CL011015 and only require CL016248
             // to be non-zero.
             return GetSql_Sum("TB011007", "CL011008", "CL016248", "");
        }
        public string GetDerivation_CreditCardDetailExpBeforePeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011015", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodStart.AddDays(-1)));
             // Only rows with a non-zero CL016248 count as credit card detail. CL007848 = 0 then
             // limits it further, the same value the cash and non-memo filters require.
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL016248", "<>", 0);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL007848", "=", 0);
             return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + strRel + ")";
        }
        public string GetDerivation_CreditCardDetailExpThisPeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011015", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateRange(context, this, "CL011011", datetimePeriodStart, datetimePeriodEnd));
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL016248", "<>", 0);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL007848", "=", 0);
             return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + strRel + ")";
        }
        public string GetDerivation_CreditCardDetailExpThruPeriodEnd()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011015", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodEnd));
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL016248", "<>", 0);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL007848", "=", 0);
             return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + strRel + ")";
        }
        public string GetDerivation_CreditCardExpenditures()
        {
             // Credit card expenditures are the rows with CL01138 = 4 and CL016248 non-zero. No
             // CL007848 test is applied, so rows with either CL007848 value are summed.
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL01138 ", "=", 4);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL016248", "<>", 0);
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        public string GetDerivation_CreditCardExpendituresBeforePeriod()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL01138 ", "=", 4);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL016248", "<>", 0);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodStart.AddDays(-1)));
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        public string GetDerivation_CreditCardExpendituresThisPeriod()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL01138 ", "=", 4);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL016248", "<>", 0);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateRange(context, this, "CL011011", datetimePeriodStart, datetimePeriodEnd));
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        /// <summary>
        /// Backs the CreditCardExpendituresThruPeriodEnd column. The property at 471 refers to it
        /// by this exact name.
        /// </summary>
        public string GetDerivation_CreditCardExpendituresThruPeriodEn()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL01138 ", "=", 4);
             strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, "CL016248", "<>", 0);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodEnd));
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        public string GetDerivation_Deductions()
        {
             // All deduction rows in TB051390 whose CL051392 matches this invoice, at any date.
             // The period variants filter on CL051393 as the date.
             return GetSql_Sum("TB051390", "CL051394", "CL051392", null);
        }
        public string GetDerivation_DeductionsBeforePeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL051392", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL051393", datetimePeriodStart.AddDays(-1)));
             return "(SELECT SUM (CL051394) FROM TB051390 WHERE " + strRel + ")";
        }
        public string GetDerivation_DeductionsThisPeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL051392", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateRange(context, this, "CL051393", datetimePeriodStart, datetimePeriodEnd));
             return "(SELECT SUM (CL051394) FROM TB051390 WHERE " + strRel + ")";
        }
        public string GetDerivation_DeductionsThruPeriodEnd()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL051392", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL051393", datetimePeriodEnd));
             return "(SELECT SUM (CL051394) FROM TB051390 WHERE " + strRel + ")";
        }
        public string GetDerivation_ExpenditureRefunds()
        {
             return GetSql_Sum("TB011643", "CL011644", "CL011653", null);
        }
        public string GetDerivation_ExpenditureRefundsAfterPeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011653", "=", InvoiceId.SqlColName, false);
             // A strict ">" so a refund dated on the period end itself counts in ThruPeriodEnd and
             // not here. ThruPeriodEnd plus AfterPeriod therefore covers every refund exactly
             // once.
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDate(context, "CL011646", ">", datetimePeriodEnd));
             return "(SELECT SUM (CL011644) FROM TB011643 WHERE " + strRel + ")";
        }
        public string GetDerivation_ExpenditureRefundsBeforePeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011653", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011646", datetimePeriodStart.AddDays(-1)));
             return "(SELECT SUM (CL011644) FROM TB011643 WHERE " + strRel + ")";
        }
        public string GetDerivation_ExpenditureRefundsThisPeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011653", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateRange(context, this, "CL011646", datetimePeriodStart, datetimePeriodEnd));
             return "(SELECT SUM (CL011644) FROM TB011643 WHERE " + strRel + ")";
        }
        public string GetDerivation_ExpenditureRefundsThruPeriodEnd()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011653", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011646", datetimePeriodEnd));
             return "(SELECT SUM (CL011644) FROM TB011643 WHERE " + strRel + ")";
        }
        public string GetDerivation_Expenditures()
        {
             return GetSql_Sum("TB011007", "CL011008", "CL011015", null);
        }
        public string GetDerivation_ExpendituresBeforePeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011015", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodStart.AddDays(-1)));
             return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + strRel + ")";
        }
        public string GetDerivation_ExpendituresThisPeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011015", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateRange(context, this, "CL011011", datetimePeriodStart, datetimePeriodEnd));
             return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + strRel + ")";
        }
        public string GetDerivation_ExpendituresThruPeriodEnd()
        {
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL011015", "=", InvoiceId.SqlColName, false);
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodEnd));
             return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + strRel + ")";
        }
        public string GetDerivation_FinalAmountBeforePeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromDateTo(context, InvoiceDate, datetimePeriodStart.AddDays(-1));
             // A row-level test on the invoice's own date, not a subselect. An invoice dated
             // before the period contributes its whole FinalAmount here and 0 otherwise.
             return "(CASE WHEN " + strRel + " THEN " + FinalAmount.SqlColName + " ELSE 0 END)";
        }
        public string GetDerivation_FinalAmountThisPeriod()
        {
             // Inclusive of both period ends by the same range helper the subselects use. An
             // invoice dated on datetimePeriodStart counts here, not in BeforePeriod.
             string strRel = ExtCore_SqlTable.StringFromDateRange(context, InvoiceDate, datetimePeriodStart, datetimePeriodEnd);
             return "(CASE WHEN " + strRel + " THEN " + FinalAmount.SqlColName + " ELSE 0 END)";
        }
        public string GetDerivation_FinalAmountThruPeriodEnd()
        {
             string strRel = ExtCore_SqlTable.StringFromDateTo(context, InvoiceDate, datetimePeriodEnd);
             return "(CASE WHEN " + strRel + " THEN " + FinalAmount.SqlColName + " ELSE 0 END)";
        }
        public string GetDerivation_InvoiceDay()
        {
             // The day of the month of InvoiceDate, computed in SQL. For an invoice dated the 15th
             // of March, Day gives 15 and Month gives 3.
             return "(Day (" + _CL_InvoiceDate + "))";
        }
        public string GetDerivation_InvoiceMonth()
        {
             return "(Month(" + _CL_InvoiceDate + "))";
        }
        public string GetDerivation_InvoiceYear()
        {
             return "(Year(" + _CL_InvoiceDate + "))";
        }
        public string GetDerivation_MemoExpenditures()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = ExtCore_SqlTable.StringFromRelation(context, "CL007848", "=", 1);
             // Memo expenditures are rows with CL007848 = 1, with no CL01138 or CL016248 test.
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        public string GetDerivation_NonMemoExpenditures()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = GetDerivation_NonMemoExpenditures_GetRel();
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        /// <summary>
        /// Shared by NonMemoExpenditures and its three period variants. Each period variant ANDs
        /// its date test onto this result, so a change here changes all four columns.
        /// </summary>
        public string GetDerivation_NonMemoExpenditures_GetRel()
        {
             // First branch: rows with CL01138 = 4 count only when CL016248 is non-zero and
             // CL007848 is 0. This matches the CreditCardExpenditures filter with CL007848 = 0
             // added.
             string strRel0 = ExtCore_SqlTable.StringFromRelation(context, "CL01138 ", "=", 4);
             strRel0 = ExtCore_SqlTable.StringFromRelationAnd(context, strRel0, "CL016248", "<>", 0);
             strRel0 = ExtCore_SqlTable.StringFromRelationAnd(context, strRel0, "CL007848", "=", 0);
             // Second branch: rows with CL007848 = 0 and CL01138 not 4. This is the same filter
             // the CashExpenditures derivations use.
             string strRel1 = ExtCore_SqlTable.StringFromRelation(context, "CL007848", "=", 0);
             strRel1 = ExtCore_SqlTable.StringFromRelationAnd(context, strRel1, "CL01138 ", "<>", 4);
             // The two branches are ORed, so a row counts as non-memo if it passes either one.
             // Both require CL007848 = 0, the opposite of the CL007848 = 1 test in
             // GetDerivation_MemoExpenditures. A row with CL01138 = 4 and CL016248 = 0 falls into
             // neither branch and is left out.
             return ExtCore_SqlTable.StringFromOr(context, strRel0, strRel1);
        }
        public string GetDerivation_NonMemoExpendituresBeforePeriod()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = GetDerivation_NonMemoExpenditures_GetRel();
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodStart.AddDays(-1)));
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        public string GetDerivation_NonMemoExpendituresThisPeriod()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = GetDerivation_NonMemoExpenditures_GetRel();
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateRange(context, this, "CL011011", datetimePeriodStart, datetimePeriodEnd));
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        public string GetDerivation_NonMemoExpendituresThruPeriodEnd()
        {
             string strFrom = "TB011007 INNER JOIN TB011331 ON CL01135  = CL011018";
             string strRel = GetDerivation_NonMemoExpenditures_GetRel();
             strRel = ExtCore_SqlTable.StringFromAnd(context, strRel, ExtCore_SqlTable.StringFromDateTo(context, "CL011011", datetimePeriodEnd));
             return GetSql_Sum(strFrom, "CL011008", "CL011015", strRel);
        }
        public string GetDerivation_OriginalAmountBeforePeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromDateTo(context, InvoiceDate, datetimePeriodStart.AddDays(-1));
             // Like the FinalAmount period columns, but with OriginalAmount. The balance
             // derivations use these to decide whether the invoice's own amount enters the total.
             return "(CASE WHEN " + strRel + " THEN " + OriginalAmount.SqlColName + " ELSE 0 END)";
        }
        public string GetDerivation_OriginalAmountThisPeriod()
        {
             string strRel = ExtCore_SqlTable.StringFromDateRange(context, InvoiceDate, datetimePeriodStart, datetimePeriodEnd);
             return "(CASE WHEN " + strRel + " THEN " + OriginalAmount.SqlColName + " ELSE 0 END)";
        }
        public string GetDerivation_OriginalAmountThruPeriodEnd()
        {
             string strRel = ExtCore_SqlTable.StringFromDateTo(context, InvoiceDate, datetimePeriodEnd);
             return "(CASE WHEN " + strRel + " THEN " + OriginalAmount.SqlColName + " ELSE 0 END)";
        }
        /// <summary>
        /// Builds the WHERE fragment for a list filter on invoices. It starts empty and ANDs on
        /// each condition that applies, so with no event, election, date or extra clause it returns
        /// an empty string.
        /// </summary>
        public string GetFilter(ExtCore_DescObj descobj)
        {
             string strReturnValue = "";
             // An id of 0 means "no filter" for both event and election, so no real record with id
             // 0 can be selected this way.
             if (descobj.WhereEventID != 0)
                  strReturnValue = ExtCore_SqlTable.StringFromRelationAnd(context, strReturnValue, EventId, "=", descobj.WhereEventID);
             if (descobj.WhereElectionID != 0)
                  strReturnValue = ExtCore_SqlTable.StringFromRelationAnd(context, strReturnValue, ElectionId, "=", descobj.WhereElectionID);
             // A fixed filter uses the stored From/To dates directly. Either end may be absent,
             // leaving an open-ended range. .Date drops any time part before comparison.
             if (descobj.WhereDateFixed)
             {
                   if (!descobj.WhereDateFromNullValue)
                        strReturnValue = ExtCore_SqlTable.StringFromDateFromAnd(context, strReturnValue, InvoiceDate, descobj.WhereDateFrom.Date);
                   if (!descobj.WhereDateToNullValue)
                        strReturnValue = ExtCore_SqlTable.StringFromDateToAnd(context, strReturnValue, InvoiceDate, descobj.WhereDateTo.Date);
             }
             else
             {
                   switch ((ExtCore_Enum_DateFilter)descobj.WhereDateSelection)
                   {
                         // These selections carry their bounds in WhereDateFrom/WhereDateTo, so
                         // they are handled like a fixed filter. None adds a date test only if a
                         // bound happens to be set.
                         case 0:
                         case ExtCore_Enum_DateFilter.Custom:
                              if (!descobj.WhereDateFromNullValue)
                                   strReturnValue = ExtCore_SqlTable.StringFromDateFromAnd(context, strReturnValue, InvoiceDate, descobj.WhereDateFrom.Date);
                              if (!descobj.WhereDateToNullValue)
                                   strReturnValue = ExtCore_SqlTable.StringFromDateToAnd(context, strReturnValue, InvoiceDate, descobj.WhereDateTo.Date);
                              break;
                         default:
                              // Any other selection is turned into SQL by ExtCore_DateRange
                              // against InvoiceDate, and its variables are filled in for the
                              // current context before it is ANDed on.
                              string strExpSel = ExtCore_DateRange.GetSql_Selection(context, InvoiceDate.SqlColName, descobj.WhereDateSelection);
                              strExpSel = ExtCore_DateRange.GetSql_ReplaceVariables(context, strExpSel);
                              strReturnValue = ExtCore_SqlTable.StringFromAnd(context, strReturnValue, strExpSel);
                              break;
                   }
             }
             // Records the filter before descobj.Where is added, so the marked text lacks the
             // caller's extra clause. The console line below shows the final string.
             TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strReturnValue, ExtCore_Debug.GetSourceLoc());
             // The caller's own clause goes last and is always ANDed, never ORed, with the
             // generated conditions.
             if (descobj.Where != null)
                  strReturnValue = ExtCore_SqlTable.StringFromAnd(context, strReturnValue, descobj.Where);
             ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - strRel = \"" + strReturnValue + "\"");
             return strReturnValue;
        }
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage(("ExpenditureCategoryId"), ("ExpenditureCategoryId"))]
        [JoinTableReference(("sqlexpenditurecategory"))]
        [JoinIdentity(("Invoice_ExpenditureCategory"))]
        public TrlCore_SqlTable_ExpenditureCategory Join_ExpenditureCategory()
        {
             // A second request for the same join throws instead of adding a duplicate join. The
             // field doubles as the "already joined" marker.
             if (this.sqlexpenditurecategory != null)
                  throw new ExtCore_Exception("redundant join request");
             this.sqlexpenditurecategory = new TrlCore_SqlTable_ExpenditureCategory(this.context);
             Join(47172, this.sqlexpenditurecategory, ExpenditureCategoryId.SqlColName, this.sqlexpenditurecategory.ExpenditureCategoryId.SqlColName);
             return this.sqlexpenditurecategory;
        }
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage(("ExpenditureTypeId"), ("ExpenditureTypeId"))]
        [JoinTableReference(("sqlexpendituretype"))]
        [JoinIdentity(("Invoice_ExpenditureType"))]
        public TrlCore_SqlTable_ExpenditureType Join_ExpenditureType()
        {
             if (this.sqlexpendituretype != null)
                  throw new ExtCore_Exception("redundant join request");
             this.sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType(this.context);
             Join(52312, this.sqlexpendituretype, ExpenditureTypeId, this.sqlexpendituretype.ExpenditureTypeId);
             return this.sqlexpendituretype;
        }
        public TrlCore_SqlTable_Payee Join_Payee()
        {
             // The default alias TB048239 differs from the TB045971 alias used by Join_PayeeMemo.
             // The payee table can therefore be joined twice in one query under distinct names.
             return Join_Payee("TB048239");
        }
        public TrlCore_SqlTable_Payee Join_Payee(string strName)
        {
             if (this.sqlpayee != null)
                  throw new ExtCore_Exception("redundant join request");
             this.sqlpayee = new TrlCore_SqlTable_Payee(this.context);
             this.sqlpayee.TableNameAs = strName;
             Join(47173, this.sqlpayee, PayeeId.SqlColName, this.sqlpayee.PayeeId.SqlColName);
             return this.sqlpayee;
        }
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage(("PayeeId"), ("PayeeId"))]
        [JoinTableReference(("sqlpayeeMemo"))]
        [JoinIdentity(("Invoice_PayeeMemo"))]
        [JoinTableNameAs("As_Invoice_Payee")]
        public TrlCore_SqlTable_Payee Join_PayeeMemo()
        {
             if (this.sqlpayeeMemo != null)
                  throw new ExtCore_Exception("redundant join request");
             this.sqlpayeeMemo = new TrlCore_SqlTable_Payee(this.context);
             // A fixed alias distinct from Join_Payee's default, so both payee joins can exist on
             // the same invoice table at once.
             this.sqlpayeeMemo.TableNameAs = "TB045971";
             Join(47174, this.sqlpayeeMemo, PayeeId.SqlColName, this.sqlpayeeMemo.PayeeId.SqlColName);
             return this.sqlpayeeMemo;
        }
        [JoinOuter]
        [JoinLinkage(("ImportReferenceKey"), ("ImportRecordId"))]
        [JoinTableReference(("sqlariexp"))]
        [JoinIdentity(("Invoice_AriExp"))]
        public TrlCore_SqlTable_AriExp JoinOuter_AriExp()
        {
             if (this.sqlariexp != null)
                  throw new ExtCore_Exception("redundant join request");
             this.sqlariexp = new TrlCore_SqlTable_AriExp(this.context);
             // An outer join, so invoices with a null ImportReferenceKey (NullAllowed) stay in the
             // result.
             JoinOuter(47175, this.sqlariexp, ImportReferenceKey, this.sqlariexp.ImportRecordId);
             return this.sqlariexp;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage(("CandidateXId"), ("CandidateXId"))]
        [JoinTableReference(("sqlcandidate"))]
        [JoinIdentity(("Invoice_Candidate"))]
        public TrlCore_SqlTable_Candidate JoinOuter_Candidate()
        {
             if (this.sqlcandidate != null)
                  throw new ExtCore_Exception("redundant join request");
             this.sqlcandidate = new TrlCore_SqlTable_Candidate(this.context);
             JoinOuter(47176, this.sqlcandidate, CandidateXId.SqlColName, this.sqlcandidate.CandidateXId.SqlColName);
             return this.sqlcandidate;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage(("ElectionId"), ("ElectionId"))]
        [JoinTableReference(("sqlelection"))]
        [JoinIdentity(("Invoice_Election"))]
        public TrlCore_SqlTable_Election JoinOuter_Election()
        {
             if (this.sqlelection != null)
                  throw new ExtCore_Exception("redundant join request");
             this.sqlelection = new TrlCore_SqlTable_Election(this.context);
             JoinOuter(47177, this.sqlelection, ElectionId, this.sqlelection.ElectionId);
             return this.sqlelection;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage(("EventId"), ("EventId"))]
        [JoinTableReference(("sqlevent"))]
        [JoinIdentity(("Invoice_Event"))]
        public TrlCore_SqlTable_Event JoinOuter_Event()
        {
             if (this.sqlevent != null)
                  throw new ExtCore_Exception("redundant join request");
             this.sqlevent = new TrlCore_SqlTable_Event(this.context);
             // An outer join, so invoices with no event (EventId allows null) are not dropped.
             JoinOuter(48921, this.sqlevent, EventId, this.sqlevent.EventId);
             return this.sqlevent;
        }
        /// <summary>
        /// The caller supplies the alias, and no join id is passed, unlike the other joins.
        /// </summary>
        public TrlCore_SqlTable_StateExpenditureCategory JoinOuter_StateExpenditureCategory(string strTableNameAs)
        {
             if (this.sqlstateexpenditurecategory != null)
                  throw new ExtCore_Exception("redundant join request");
             this.sqlstateexpenditurecategory = new TrlCore_SqlTable_StateExpenditureCategory(this.context);
             this.sqlstateexpenditurecategory.TableNameAs = strTableNameAs;
             JoinOuter(this.sqlstateexpenditurecategory, StateExpenditureCategoryId, this.sqlstateexpenditurecategory.StateExpenditureCategoryId);
             return this.sqlstateexpenditurecategory;
        }
        public override void JoinSearchTables()
        {
             // Join_Payee must come first: the next two calls go through sqlpayee, which stays
             // null until it runs. Every join here can be requested once per table object, so
             // calling any of these joins again afterwards throws.
             Join_Payee();
             sqlpayee.JoinOuter_Account();
             sqlpayee.JoinOuter_ZipCode();
             JoinOuter_Candidate();
             JoinOuter_Election();
             Join_ExpenditureCategory();
             Join_ExpenditureType();
             JoinOuter_Event();
             // && short-circuits, so the logon's AristotleConversion flag is read only for the
             // primary database, and the logon must be set in that case. Off the primary database,
             // the AriExp and AriMaster joins are never added.
             if ((sqldatabase == context.global.sqldatabasePrimary) && context.global.sqlcommitteeLogon.AristotleConversion.Data)
             {
                  JoinOuter_AriExp();
                  sqlpayee.JoinOuter_AriMaster();
             }
        }
        /// <summary>
        /// Writes the row with identity 0, pointing at id 1 in the election, expenditure type,
        /// expenditure category and payee tables. Those are all foreign-constrained in
        /// DefineConstraints, so rows with id 1 must exist there first. SelectRowsForPayee filters
        /// out this id-0 row.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
        {
             // Identity insert has to be on for an explicit identity value to be written. The
             // finally block turns it off again even when the insert throws.
             SetIdentityInsert(sqlconn, true);
             try
             {
                 SqlInitialize();
                 descintegerIdentity.Data = 0;
                 ElectionId.Data = 1;
                 ExpenditureTypeId.Data = 1;
                 ExpenditureCategoryId.Data = 1;
                 PayeeId.Data = 1;
                 SqlInsert(sqlconn);
             }
             finally { SetIdentityInsert(sqlconn, false); }
        }
        /// <summary>
        /// Refreshes this table's current row from another invoice table that just changed. Passing
        /// this same instance is refused with an exception.
        /// </summary>
        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
             bool flgChanged = false;
             if (sqltable == this)
                  throw new ExtCore_Exception();
             TrlCore_SqlTable_Invoice sqltableFrom = (TrlCore_SqlTable_Invoice)sqltable;
             // Copies only selected columns that differ; flgChanged reports whether any did.
             CopySelectedIfDifferent(sqltable, true, ref flgChanged);
             // Joined display names are refreshed only when the join exists and both the link id
             // and the joined name column are selected. Otherwise the joined values are left as
             // they were.
             if ((this.sqlelection != null) && (this.ElectionId.Selected) && (this.sqlelection.ElectionName.Selected))
                  this.sqlelection.ElectionName.AssignIfDifferent(this.context.global.sqlelection.GetElectionName(this.ElectionId.Data));
             if ((this.sqlevent != null) && (this.EventId.Selected) && (this.sqlevent.EventName.Selected))
             {
                  // Events are reloaded before the name lookup, so an event added since the last
                  // load is found. Elections and categories are read from already loaded data.
                  this.context.global.GetEvents(sqlconn);
                  this.sqlevent.EventName.AssignIfDifferent(this.context.global.sqlevent.GetEventName(this.EventId.Data));
             }
             if ((this.sqlexpenditurecategory != null) && (this.ExpenditureCategoryId.Selected) && (this.sqlexpenditurecategory.ExpenditureCategoryDescription.Selected))
                  this.sqlexpenditurecategory.ExpenditureCategoryDescription.AssignIfDifferent(this.sqldatabase.sqlexpenditurecategory.FindCategoryDescription(this.ExpenditureCategoryId.Data));
             // SetData writes the copied values back into the current row before the grid is
             // repositioned to it.
             SetData();
             if (this.GridControl != null)
                  this.GridControl.PositionRowByCurrentSqlTableRow();
        }
        public string SelectExpenseCategoryID(ExtCore_SqlParm sqlparmExpenditureCategoryId)
        {
             Where(ExpenditureCategoryId, "=", sqlparmExpenditureCategoryId);
             SetSqlSelect();
             return strSql;
        }
        public string SelectRowsForPayee(ExtCore_SqlParm sqlparmPayeeId)
        {
             Where(PayeeId, "=", sqlparmPayeeId);
             // Excludes the id-0 row that Load writes.
             WhereAnd(InvoiceId, "<>", 0);
             SetSqlSelect();
             return strSql;
        }
        public override void SetDefaultListOrder()
        {
             // InvoiceId breaks ties between invoices with the same date, so the list order is
             // stable.
             SetDateSequenceOrder((ExtCore_DescObj)InvoiceDate, (ExtCore_DescObj)InvoiceId);
        }
        public override void SetDefaultOrder()
        {
             SetOrder((ExtCore_DescObj)InvoiceDate, (ExtCore_DescObj)InvoiceId);
        }
        /// <summary>
        /// Inserts a placeholder row with an explicit identity intId inside an audit transaction,
        /// on its own table object so this instance's current row is untouched. It sets only
        /// PayeeId and ElectionId to 1.
        /// </summary>
        public override void SetIdentity(int intId)
        {
             ExtCore_SqlConn sqlconn = null;
             TrlCore_SqlTable_Invoice sqltable = new TrlCore_SqlTable_Invoice(context, true);
             sqltable.BeginAuditTran(ref sqlconn, TableId, intId, "Create Identity Record");
             // Identity insert is switched on for the explicit id and switched off again before
             // the audit transaction is committed.
             sqltable.SetIdentityInsert(sqlconn, true);
             sqltable.SqlInitialize();
             sqltable.descintegerIdentity.Data = intId;
             sqltable.PayeeId.Data = 1;
             sqltable.ElectionId.Data = 1;
             sqltable.SqlInsert(sqlconn);
             sqltable.SetIdentityInsert(sqlconn, false);
             sqltable.CommitAuditTran(ref sqlconn);
        }
        public override void SetTableInfo()
        {
             TableName = "TB010978";
             TableId = 10978;
             // TableName and TableId must agree with the TB010978 self-references in
             // DefineConstraints and with the TableId that SetIdentity passes to the audit
             // transaction. SqlInitialize runs last so it sees these values.
             ViewName = "viewInvoice";
             SymbolicName = "Invoice";
             DisplayName = "Invoice";
             TriggersSupplied = true;
             SqlInitialize();
        }
    }
}
