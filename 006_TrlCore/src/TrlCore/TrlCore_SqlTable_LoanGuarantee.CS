using System;
using ExtCore;

namespace TrlCore
{
	[AutoUpdateAttribute]
	[SqlTableAttribute]
	public class TrlCore_SqlTable_LoanGuarantee : TrlCore_SqlTable
	{                                
		protected ExtCore_DescBool _CandidateFlag;
		protected ExtCore_DescDateTime _GuaranteeDate;
		protected ExtCore_DescDecimal _AllAmountsYearThruPeriodEnd;
		protected ExtCore_DescDecimal _Amount;
		protected ExtCore_DescDecimal _AmountBeforePeriod;
		protected ExtCore_DescDecimal _AmountThisPeriod;
		protected ExtCore_DescDecimal _AmountThruPeriodEnd;
		protected ExtCore_DescDecimal _LoanPercentage;
		protected ExtCore_DescInteger _ElectionId;
		protected ExtCore_DescInteger _LoanGuaranteeId;
		protected ExtCore_DescInteger _LoanId;
		protected ExtCore_DescInteger _VoterId;
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public TrlCore_Context context
		{
			get { return (TrlCore_Context)base.context; }
		}
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
		//
		// column descriptors
		//
		public const int _ID_AllAmountsYearThruPeriodEnd = 45840;
		public const string _CL_AllAmountsYearThruPeriodEnd = "CL045840";
		public const int _ID_Amount = 11493;
		public const string _CL_Amount = "CL011493";
		public const int _ID_AmountBeforePeriod = 45837;
		public const string _CL_AmountBeforePeriod = "CL045837";
		public const int _ID_AmountThisPeriod = 45838;
		public const string _CL_AmountThisPeriod = "CL045838";
		public const int _ID_AmountThruPeriodEnd = 45839;
		public const string _CL_AmountThruPeriodEnd = "CL045839";
		public const int _ID_CandidateFlag = 11494;
		public const string _CL_CandidateFlag = "CL011494";
		public const int _ID_ElectionId = 45843;
		public const string _CL_ElectionId = "CL045843";
		public const int _ID_GuaranteeDate = 45842;
		public const string _CL_GuaranteeDate = "CL045842";
		public const int _ID_LoanGuaranteeId = 11495;
		public const string _CL_LoanGuaranteeId = "CL011495";
		public const int _ID_LoanId = 11496;
		public const string _CL_LoanId = "CL011496";
		public const int _ID_LoanPercentage = 11497;
		public const string _CL_LoanPercentage = "CL011497";
		public const int _ID_VoterId = 11498;
		public const string _CL_VoterId = "CL011498";
		//
		// join descriptors FK
		//
		public TrlCore_SqlTable_Loan sqlloan;
		public TrlCore_SqlTable_Voter sqlvoter;
		[ColumnDescriptorAttribute]
		public ExtCore_DescBool CandidateFlag
		{
			get 
			{
				if(_CandidateFlag == null) { _CandidateFlag = CreateDescBool(_ID_CandidateFlag,_CL_CandidateFlag,"CandidateFlag"); }
				return _CandidateFlag;
			}
		}
		[ColumnDescriptorAttribute]
		public ExtCore_DescDateTime GuaranteeDate
		{
			get 
			{
				if(_GuaranteeDate == null) { _GuaranteeDate = CreateDescDateTime(_ID_GuaranteeDate,_CL_GuaranteeDate,"GuaranteeDate"); }
				return _GuaranteeDate;
			}
		}
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescDecimal AllAmountsYearThruPeriodEnd
		{
			get 
			{
				if(_AllAmountsYearThruPeriodEnd == null) { _AllAmountsYearThruPeriodEnd = CreateDescDecimal(_ID_AllAmountsYearThruPeriodEnd,_CL_AllAmountsYearThruPeriodEnd,"AllAmountsYearThruPeriodEnd",2,GetDerivation_AllAmountsYearThruPeriodEnd); }
				return _AllAmountsYearThruPeriodEnd;
			}
		}
		[ColumnDescriptorAttribute]
		public ExtCore_DescDecimal Amount
		{
			get 
			{
				if(_Amount == null) { _Amount = CreateDescDecimal(_ID_Amount,_CL_Amount,"Amount"); }
				return _Amount;
			}
		}
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescDecimal AmountBeforePeriod
		{
			get 
			{
				if(_AmountBeforePeriod == null) { _AmountBeforePeriod = CreateDescDecimal(_ID_AmountBeforePeriod,_CL_AmountBeforePeriod,"AmountBeforePeriod",2,GetDerivation_AmountBeforePeriod); }
				return _AmountBeforePeriod;
			}
		}
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescDecimal AmountThisPeriod
		{
			get 
			{
				if(_AmountThisPeriod == null) { _AmountThisPeriod = CreateDescDecimal(_ID_AmountThisPeriod,_CL_AmountThisPeriod,"AmountThisPeriod",2,GetDerivation_AmountThisPeriod); }
				return _AmountThisPeriod;
			}
		}
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescDecimal AmountThruPeriodEnd
		{
			get 
			{
				if(_AmountThruPeriodEnd == null) { _AmountThruPeriodEnd = CreateDescDecimal(_ID_AmountThruPeriodEnd,_CL_AmountThruPeriodEnd,"AmountThruPeriodEnd",2,GetDerivation_AmountThruPeriodEnd); }
				return _AmountThruPeriodEnd;
			}
		}
		[ColumnDescriptorAttribute]
		public ExtCore_DescDecimal LoanPercentage
		{
			get 
			{
				if(_LoanPercentage == null) { _LoanPercentage = CreateDescDecimal(_ID_LoanPercentage,_CL_LoanPercentage,"LoanPercentage"); }
				return _LoanPercentage;
			}
		}
		[ColumnDescriptorAttribute]
		public ExtCore_DescInteger ElectionId
		{
			get 
			{
				if(_ElectionId == null) { _ElectionId = CreateDescInteger(_ID_ElectionId,_CL_ElectionId,"ElectionId"); }
				return _ElectionId;
			}
		}
		[ColumnDescriptorAttribute]
		[IdentityKeyAttribute]
		public ExtCore_DescInteger LoanGuaranteeId
		{
			get 
			{
				if(_LoanGuaranteeId == null) { _LoanGuaranteeId = CreateDescInteger_Identity(_ID_LoanGuaranteeId,_CL_LoanGuaranteeId,"LoanGuaranteeId"); }
				return _LoanGuaranteeId;
			}
		}
		[ColumnDescriptorAttribute]
		public ExtCore_DescInteger LoanId
		{
			get 
			{
				if(_LoanId == null) { _LoanId = CreateDescInteger(_ID_LoanId,_CL_LoanId,"LoanId"); }
				return _LoanId;
			}
		}
		[ColumnDescriptorAttribute]
		public ExtCore_DescInteger VoterId
		{
			get 
			{
				if(_VoterId == null) { _VoterId = CreateDescInteger(_ID_VoterId,_CL_VoterId,"VoterId"); }
				return _VoterId;
			}
		}
		public TrlCore_SqlTable_LoanGuarantee(TrlCore_Context context): base(context) { }
		public TrlCore_SqlTable_LoanGuarantee(TrlCore_Context context,Boolean flgSelect): base(context,flgSelect) { }
		public TrlCore_SqlTable_LoanGuarantee(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase): base(context,sqldatabase) { }
		public TrlCore_SqlTable_LoanGuarantee(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,Boolean flgSelect): base(context,sqldatabase,flgSelect) { }
		public override void CreateDescriptors()
		{
		}
		public override ExtCore_SqlTable CreateExportTable()
		{	// create the _Out table object
            TrlCore_SqlTable_LoanGuarantee sqlOut = new TrlCore_SqlTable_LoanGuarantee(context);
            sqlOut.Join_Voter();
            //
            return sqlOut;
        }
		public override void DefineConstraints()
		{
			// FK CONSTRAINTS
			DefineConstraint_Foreign(LoanId,"TB011608","CL011636");
			DefineConstraint_Foreign(VoterId,"TB005498","CL005500");
			DefineConstraint_Foreign(ElectionId,"TB010656","CL010653");
		}
		public Boolean FindifCandidateGuaranteed(int intLoanId)
		{
			Int32 i;
			for(i=0;i < this.dtable.Rows.Count ;i++)
			{
				this.GetData(i);
				if(LoanId.Data == intLoanId)
				{
					if(CandidateFlag.Data == true)
					{
						return true;
					}
				}
			}
			return false;
		}
        public String GetDerivation_AllAmountsYearThruPeriodEnd()
        {
            if (TableNameAs == null)
            {
                throw new ExtCore_Exception("use of column requires TableNameAs to be set");
            }
            String strColName = "TB045841.CL011498";
            String strWhereSec = ExtCore_SqlTable.StringFromRelation(this.context,strColName,"=",VoterId.SqlColName);
            strWhereSec = ExtCore_SqlTable.StringFromDateRangeAnd(this.context,this,strWhereSec,"TB045841.CL045842",datetimePeriodStartOfYear,datetimePeriodEnd);
            //
            return "(SELECT SUM (TB045841.CL011493) FROM TB011492 AS TB045841 WHERE " + strWhereSec + ")";
        }
        public String GetDerivation_AmountBeforePeriod()
		{
            return "(CASE WHEN " + ExtCore_SqlTable.StringFromDateTo(context,this.GuaranteeDate,datetimePeriodStart.AddDays(-1)) +
                " THEN " + this.Amount.SqlColName + " ELSE 0 END)";
        }
        public String GetDerivation_AmountThisPeriod()
		{
            return "(CASE WHEN " + ExtCore_SqlTable.StringFromDateRange(context,this.GuaranteeDate,datetimePeriodStart,datetimePeriodEnd) +
                " THEN " + this.Amount.SqlColName + " ELSE 0 END)";
        }
		public String GetDerivation_AmountThruPeriodEnd()
		{
            return "(CASE WHEN " + ExtCore_SqlTable.StringFromDateTo(context,this.GuaranteeDate,datetimePeriodEnd) +
                " THEN " + this.Amount.SqlColName + " ELSE 0 END)";
        }
        [AutoUpdateAttribute]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            return (pics: GetType().GetProperties(), fics: GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
        }
        public TrlCore_SqlTable_Loan Join_Loan()
		{	// Join Loan using LoanId
			return Join_Loan("TB011608"); // same name as FOREIGN KEY CONSTRAINT
		}
		public TrlCore_SqlTable_Loan Join_Loan(String strNameAs)
		{	// optionally provide a different table name
			if(sqlloan != null)
			{
				throw new ExtCore_Exception("redundant join request");
			}
            sqlloan = new TrlCore_SqlTable_Loan(context);
			sqlloan.TableNameAs = strNameAs;
			Join(47170,sqlloan,LoanId.SqlColName,sqlloan.LoanId.SqlColName);
			return sqlloan;
		}
		[AutoUpdateAttribute]
		[JoinInnerAttribute]
		[JoinLinkageAttribute("VoterId","ContactId")]
		[JoinTableReferenceAttribute("sqlvoter")]
		[JoinIdentityAttribute("LoanGuarantee_Voter")]
		public TrlCore_SqlTable_Voter Join_Voter()
		{	// Join Voter using VoterId
			if(sqlvoter != null)
			{
				throw new ExtCore_Exception("redundant join request");
			}
            sqlvoter = new TrlCore_SqlTable_Voter(context);
			Join(47171,sqlvoter,VoterId.SqlColName,"CL005500");
			return sqlvoter;
		}
		public override void JoinSearchTables()
		{
			Join_Loan();
			Join_Voter();
		}
		public String SelectRowsForLoan(ExtCore_SqlParm sqlparmLoanId)
		{
			Where(LoanId,"=",sqlparmLoanId);
			SetOrder(LoanGuaranteeId);
			SetSqlSelect();
			return strSql;
		}
		public String SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(VoterId,"=",sqlparmVoterId);
			strOrder = _CL_LoanGuaranteeId;
			SetSqlSelect();
			return strSql;
		}
		public override void SetDefaultListOrder()
		{
			SetDateSequenceOrder(GuaranteeDate,LoanGuaranteeId);
		}
		public override void SetDefaultOrder()
		{
			SetOrder(GuaranteeDate,LoanGuaranteeId);
		}
		public override void SetTableInfo()
		{
			TableName = "TB011492";
			TableId = 11492;
			ViewName = "viewLoanGuarantee";
			DisplayName = "Loan Guarantee";
			SymbolicName = "LoanGuarantee";
			TriggersSupplied = true;
			//
			SqlInitialize();
		}
		public void Where_RowsForLoan(int intLoanId)
		{
			AltWhere(LoanId,"=",intLoanId);
		}
	}
}
