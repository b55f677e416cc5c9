using System;
using ExtCore;

using System.Reflection;

namespace TrlCore
{
	/// <summary>   A trl core SQL table pledge detail. </summary>

	[ExtCore.AutoUpdate]
	[ExtCore.SqlTable]
		
	public
		class
		TrlCore_SqlTable_PledgeDetail
		:
		TrlCore_SqlTable
	{
		
		///<summary>TB44002 Pledge Schedule</summary>

		#region Columns	

		#region _ID_Amount

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_Amount
			=44056;

        ///<remarks> 013360</remarks>
        public const
			string 
			_CL_Amount
			="CL044056";

		#endregion
		#region _ID_AmountOpen

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_AmountOpen
			=45945;

        ///<remarks> 016249</remarks>
        public const
			string 
			_CL_AmountOpen
			="CL045945";

		#endregion
		#region _ID_AmountOpenLegacy

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_AmountOpenLegacy
			=44012;

        ///<remarks> 013316</remarks>
        public const
			string 
			_CL_AmountOpenLegacy
			="CL044012";

		#endregion
		#region _ID_AmountReceived

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_AmountReceived
			=46023;

        ///<remarks> 016327</remarks>
        public const
			string 
			_CL_AmountReceived
			="CL046023";

		#endregion
		#region _ID_AmountReceivedLegacy

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_AmountReceivedLegacy
			=44011;

        ///<remarks> 013315</remarks>
        public const
			string 
			_CL_AmountReceivedLegacy
			="CL044011";

		#endregion
		#region _ID_AmountReceivedVirtual

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_AmountReceivedVirtual
			=45944;

        ///<remarks> 016248</remarks>
        public const
			string 
			_CL_AmountReceivedVirtual
			="CL045944";

		#endregion
		#region _ID_AmountWrittenOff

		/// <summary>  </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_AmountWrittenOff
			=48923;

        ///<remarks> 019227</remarks>
        public const
			string 
			_CL_AmountWrittenOff
			="CL048923";

		#endregion
		#region _ID_CheckNumber

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_CheckNumber
			=44241;

        ///<remarks> 013545</remarks>
        public const
			string 
			_CL_CheckNumber
			="CL044241";

		#endregion
		#region _ID_Contingent

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_Contingent
			=52330;

        ///<remarks> 021541</remarks>
        public const
			string 
			_CL_Contingent
			="CL052330";

		#endregion
		#region _ID_ContributionId

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_ContributionId
			=44238;

        ///<remarks> 013542</remarks>
        public const
			string 
			_CL_ContributionId
			="CL044238";

		#endregion
		#region _ID_CycleId

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_CycleId
			=44239;

        ///<remarks> 013543</remarks>
        public const
			string 
			_CL_CycleId
			="CL044239";

		#endregion
		#region _ID_DateDue

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_DateDue
			=44009;

        ///<remarks> 013313</remarks>
        public const
			string 
			_CL_DateDue
			="CL044009";

		#endregion
		#region _ID_DateDueDay

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_DateDueDay
			=46944;

        ///<remarks> 017234</remarks>
        public const
			string 
			_CL_DateDueDay
			="CL046944";

		#endregion
		#region _ID_DateDueMonth

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_DateDueMonth
			=46945;

        ///<remarks> 017235</remarks>
        public const
			string 
			_CL_DateDueMonth
			="CL046945";

		#endregion
		#region _ID_DateDueYear

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_DateDueYear
			=46946;

        ///<remarks> 017236</remarks>
        public const
			string 
			_CL_DateDueYear
			="CL046946";

		#endregion
		#region _ID_DatePaid

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_DatePaid
			=44170;

        ///<remarks> 013474</remarks>
        public const
			string 
			_CL_DatePaid
			="CL044170";

		#endregion
        #region _ID_Note

        /// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_Note
			=52331;

        ///<remarks> 021541</remarks>
        public const
			string 
			_CL_Note
			="CL052331";

		#endregion
		#region _ID_Open

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_Open
			=46410;

        ///<remarks> 016714</remarks>
        public const
			string 
			_CL_Open
			="CL046410";

		#endregion
		#region _ID_OriginalAmountLegacy

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_OriginalAmountLegacy
			=44010;

        ///<remarks> 013314</remarks>
        public const
			string 
			_CL_OriginalAmountLegacy
			="CL044010";

		#endregion
		#region _ID_PaymentMethodId

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_PaymentMethodId
			=44240;

        ///<remarks> 013544</remarks>
        public const
			string 
			_CL_PaymentMethodId
			="CL044240";

		#endregion
		#region _ID_PledgeDetailId

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_PledgeDetailId
			=44006;

        ///<remarks> 013310</remarks>
        public const
			string 
			_CL_PledgeDetailId
			="CL044006";

		#endregion
		#region _ID_PledgeHeaderId

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_PledgeHeaderId
			=44007;

        ///<remarks> 013311</remarks>
        public const
			string 
			_CL_PledgeHeaderId
			="CL044007";

		#endregion
		#region _ID_VoterId

		/// <summary> </summary> TB44002 Pledge Schedule

        public const
			int 
			_ID_VoterId
			=44008;

        ///<remarks> 013312</remarks>
        public const
			string 
			_CL_VoterId
			="CL044008";

		#endregion

		#endregion
		#region Fields

		#region _Amount

		/// <summary> </summary> TB44002 Pledge Schedule

        public new 
			TrlCore_Context
			context
			{
			get
				{
				return(TrlCore_Context)base.context;
				}
			}

        #endregion
		#region _Amount

		/// <summary> </summary> TB44002 Pledge Schedule
		
		private static readonly
			ExtCore_SqlTableStaticData
			_StaticData
			=new ExtCore_SqlTableStaticData();

		/// <summary> Gets information describing the static. </summary>
		///
		/// <value> Information describing the static. </value>

		public override
			ExtCore_SqlTableStaticData
			StaticData
			{
			get
				{
				return _StaticData;
				}
			}

        #endregion
		#region _Contingent
		
		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 021541</remarks>
		protected
			ExtCore_DescBool 
			_Contingent;

		#endregion
		#region _Open

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 016714</remarks>
		protected 
			ExtCore_DescBool 
			_Open;

		#endregion
		#region _DateDue

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013313</remarks>
		protected 
			ExtCore_DescDateTime 
			_DateDue;

		#endregion
		#region _DatePaid

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013474</remarks>
		protected 
			ExtCore_DescDateTime 
			_DatePaid;

		#endregion
		#region _Amount

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013360</remarks>
		protected 
			ExtCore_DescDecimal 
			_Amount;

		#endregion
		#region _AmountOpen

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 016249</remarks>
		protected 
			ExtCore_DescDecimal 
			_AmountOpen;

		#endregion
		#region _AmountOpenLegacy

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013316</remarks>
		protected 
			ExtCore_DescDecimal 
			_AmountOpenLegacy;

		#endregion
		#region _AmountReceived

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 016327</remarks>
		protected 
			ExtCore_DescDecimal 
			_AmountReceived;

		#endregion
		#region _AmountReceivedLegacy

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013315</remarks>
		protected 
			ExtCore_DescDecimal 
			_AmountReceivedLegacy;

		#endregion
		#region _AmountReceivedVirtual

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 016248</remarks>
		protected 
			ExtCore_DescDecimal 
			_AmountReceivedVirtual;

		#endregion
		#region _AmountWrittenOff

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 019227</remarks>
		protected 
			ExtCore_DescDecimal 
			_AmountWrittenOff;

		#endregion
		#region _OriginalAmountLegacy

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013314</remarks>
		protected 
			ExtCore_DescDecimal 
			_OriginalAmountLegacy;

		#endregion
		#region _ContributionId

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013542</remarks>
		protected 
			ExtCore_DescInteger 
			_ContributionId;

		#endregion
		#region _CycleId

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013543</remarks>
		protected 
			ExtCore_DescInteger 
			_CycleId;

		#endregion
		#region _DateDueDay

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 017234</remarks>
		protected 
			ExtCore_DescInteger 
			_DateDueDay;

		#endregion
		#region _DateDueMonth

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 017235</remarks>
		protected 
			ExtCore_DescInteger 
			_DateDueMonth;

		#endregion
		#region _DateDueYear

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 017236</remarks>
		protected 
			ExtCore_DescInteger 
			_DateDueYear;

		#endregion
		#region _PaymentMethodId

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013544</remarks>
		protected 
			ExtCore_DescInteger 
			_PaymentMethodId;

		#endregion
		#region _PledgeDetailId

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013310</remarks>
		protected 
			ExtCore_DescInteger 
			_PledgeDetailId;

		#endregion
		#region _PledgeHeaderId

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013311</remarks>
		protected 
			ExtCore_DescInteger 
			_PledgeHeaderId;

		#endregion
		#region _VoterId

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013312</remarks>
		protected 
			ExtCore_DescInteger 
			_VoterId;

		#endregion
		#region _CheckNumber

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 013545</remarks>
		protected 
			ExtCore_DescString 
			_CheckNumber;

		#endregion
		#region _Note

		/// <summary> </summary> TB44002 Pledge Schedule
		
		///<remarks> 021541</remarks>
		protected 
			ExtCore_DescString 
			_Note;

		#endregion

		#endregion
		#region Constructors

		/// <summary> Initializes a new instance of the PledgeDetail class. </summary>
		///
		/// <param name="context">  The context. </param>

		public
			TrlCore_SqlTable_PledgeDetail(
			TrlCore_Context
			context
			) : base(context)
		{
		}
		
		/// <summary> Initializes a new instance of the PledgeDetail class. </summary>
		///
		/// <param name="context">  The context. </param>
		/// <param name="flgSelect">    true to select. </param>

		public
			TrlCore_SqlTable_PledgeDetail(
			TrlCore_Context
			context,
			bool
			flgSelect
			) : base(
				context,
				flgSelect
				)
		{
		}
		
		/// <summary> Initializes a new instance of the PledgeDetail class. </summary>
		///
		/// <param name="context">  The context. </param>
		/// <param name="sqldatabase">  The sqldatabase. </param>

		public
			TrlCore_SqlTable_PledgeDetail(
			TrlCore_Context
			context,
			ExtCore_SqlDatabase
			sqldatabase
			) : base(
				context,
				sqldatabase
				)
		{
		}
		
		/// <summary> Initializes a new instance of the PledgeDetail class. </summary>
		///
		/// <param name="context">  The context. </param>
		/// <param name="sqldatabase">  The sqldatabase. </param>
		/// <param name="flgSelect">    true to select. </param>

		public
			TrlCore_SqlTable_PledgeDetail(
			TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase,
			bool flgSelect
			) : base(
				context,
				sqldatabase,
				flgSelect
				)
		{
		}
		
		#endregion
		#region Joins

		public
			TrlCore_SqlTable_PledgeHeader
			sqlpledgeheader;
		
		[ExtCore.AutoUpdate]
		[ExtCore.JoinInner]
		[ExtCore.JoinLinkage("PledgeHeaderId","PledgeHeaderId")]
		[ExtCore.JoinTableReference("sqlpledgeheader")]
		[ExtCore.JoinIdentity("PledgeDetail_PledgeHeader")]
		public
			TrlCore_SqlTable_PledgeHeader 
			Join_PledgeHeader(
			)
			{
			if(sqlpledgeheader!=null)
				{
				throw new
					ExtCore_Exception(
					"redundant join request"
					);
				}
			
			sqlpledgeheader 
				=new TrlCore_SqlTable_PledgeHeader(
					context
					);

			Join(
				48685,
				sqlpledgeheader,
				PledgeHeaderId.SqlColName,
				sqlpledgeheader.PledgeHeaderId.SqlColName
				);
			
			return sqlpledgeheader;
			}
		
		public
			TrlCore_SqlTable_Voter
			sqlvoter;
		
		#endregion
		#region Join Routines

		public
			override void 
			JoinSearchTables(
			)
			{
			Join_PledgeHeader();
			sqlpledgeheader.Join_PledgeStrength();
			sqlpledgeheader.Join_Voter_AsPrimary();
			sqlpledgeheader.sqlvoter.JoinOuter_DefaultDisplayAddress();
			sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.DisplayName
				+="DefaultDisplay";
			sqlpledgeheader.sqlvoter.JoinOuter_HomeAddress();
			sqlpledgeheader.sqlvoter.sqladdressHome.DisplayName
				+="Home";
			sqlpledgeheader.sqlvoter.JoinOuter_MailingAddress();
			sqlpledgeheader.sqlvoter.sqladdressMailing.DisplayName
				+="Mailing";
			sqlpledgeheader.sqlvoter.JoinOuter_RegistrationAddress();
			sqlpledgeheader.sqlvoter.sqladdressRegistration.DisplayName
				+="Registration";
			sqlpledgeheader.sqlvoter.JoinOuter_WorkAddress();
			sqlpledgeheader.sqlvoter.sqladdressWork.DisplayName
				+="Work";
			sqlpledgeheader.sqlvoter.JoinOuter_Household();
			sqlpledgeheader.JoinOuter_Event();
			sqlpledgeheader.sqlvoter.JoinOuter_VoterRelation_PrimaryContact();
			if(context.global.IsInternalMarketingMode)
				{
				sqlpledgeheader.sqlvoter.JoinOuter_Organization();
				}
			}
		
		#endregion
		#region Selection

		public
			string 
			SelectRowsForVoter(
			ExtCore_SqlParm 
			sqlparmVoterId
			)
			{
			Where(VoterId,"=",sqlparmVoterId);
			
			SetSqlSelect();
			
			return strSql;
			}
		
		public 
			string 
			SelectRowsForVoter_ThruHeader(
			ExtCore_SqlParm 
			sqlparmVoterId
			)
			{
			if(sqlpledgeheader==null)
				{
				Join_PledgeHeader();
				}

			Where(sqlpledgeheader.VoterId,"=",sqlparmVoterId);
			
			SetSqlSelect();
			
			SetOrder(sqlpledgeheader.PledgeHeaderId);
			
			return strSql;
			}

		public void	LoadRowsForPledgeHeader(int intPledgeHeaderID)
		{
			if (sqlpledgeheader == null)
			{
				Join_PledgeHeader();
			}
			strWhere = "CL043998" + "=" + intPledgeHeaderID.ToString();
			strWhere += " AND CL044007" + "=" + intPledgeHeaderID.ToString();

			strOrder=_CL_DateDue;
			SqlLoad();
		}

		#endregion
		#region Define Columns

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescBool 
			Contingent
			{
			get
				{
				if(_Contingent==null)
					{
					_Contingent=CreateDescBool(_ID_Contingent,_CL_Contingent,"Contingent");
					}
					
				return _Contingent;
				}
			}

		[ExtCore.VirtualColumnDescriptor]
		public
			ExtCore_DescBool 
			Open
			{
			get
				{
				if(_Open==null)
					{
					_Open=CreateDescBool(_ID_Open,_CL_Open,"Open");
					_Open.Derivation=GetDerivation_Open();
					}
					
				return _Open;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescDateTime 
			DateDue
			{
			get
				{
				if(_DateDue==null)
					{
					_DateDue=CreateDescDateTime(_ID_DateDue,_CL_DateDue,"DateDue");
					}
					
				return _DateDue;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescDateTime 
			DatePaid
			{
			get
				{
				if(_DatePaid==null)
					{
					_DatePaid=CreateDescDateTime(_ID_DatePaid,_CL_DatePaid,"DatePaid");
					_DatePaid.NullAllowed=true;
					}
					
				return _DatePaid;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescDecimal 
			Amount
			{
			get
				{
				if(_Amount==null)
					{
					_Amount=CreateDescDecimal(_ID_Amount,_CL_Amount,"Amount",2,true);
					}
					
				return _Amount;
				}
			}

		[ExtCore.VirtualColumnDescriptor]
		public
			ExtCore_DescDecimal 
			AmountOpen
			{
			get
				{
				if(_AmountOpen==null)
					{
					_AmountOpen=CreateDescDecimal(_ID_AmountOpen,_CL_AmountOpen,"AmountOpen",2,GetDerivation_AmountOpen);
					}
					
				return _AmountOpen;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescDecimal 
			AmountOpenLegacy
			{
			get
				{
				if(_AmountOpenLegacy==null)
					{
					_AmountOpenLegacy=CreateDescDecimal(_ID_AmountOpenLegacy,_CL_AmountOpenLegacy,"AmountOpenLegacy",2,true);
					_AmountOpenLegacy.SkipWhenCreatingSqlBuilder=true;
					}
					
				return _AmountOpenLegacy;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescDecimal 
			AmountReceived
			{
			get
				{
				if(_AmountReceived==null)
					{
					_AmountReceived=CreateDescDecimal(_ID_AmountReceived,_CL_AmountReceived,"AmountReceived",2);
					}
					
				return _AmountReceived;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescDecimal 
			AmountReceivedLegacy
			{
			get
				{
				if(_AmountReceivedLegacy==null)
					{
					_AmountReceivedLegacy=CreateDescDecimal(_ID_AmountReceivedLegacy,_CL_AmountReceivedLegacy,"AmountReceivedLegacy",2,true);
					_AmountReceivedLegacy.SkipWhenCreatingSqlBuilder=true;
					}
					
				return _AmountReceivedLegacy;
				}
			}

		[ExtCore.VirtualColumnDescriptor]
		public
			ExtCore_DescDecimal 
			AmountReceivedVirtual
			{
			get
				{
				if(_AmountReceivedVirtual==null)
					{
					_AmountReceivedVirtual=CreateDescDecimal(_ID_AmountReceivedVirtual,_CL_AmountReceivedVirtual,"AmountReceivedVirtual",2,GetDerivation_AmountReceived);
					}
					
				return _AmountReceivedVirtual;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescDecimal 
			AmountWrittenOff
			{
			get
				{
				if(_AmountWrittenOff==null)
					{
					_AmountWrittenOff=CreateDescDecimal(_ID_AmountWrittenOff,_CL_AmountWrittenOff,"AmountWrittenOff",2,true);
					}
					
				return _AmountWrittenOff;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescDecimal 
			OriginalAmountLegacy
			{
			get
				{
				if(_OriginalAmountLegacy==null)
					{
					_OriginalAmountLegacy=CreateDescDecimal(_ID_OriginalAmountLegacy,_CL_OriginalAmountLegacy,"OriginalAmountLegacy",2,true);
					_OriginalAmountLegacy.SkipWhenCreatingSqlBuilder=true;
					}
					
				return _OriginalAmountLegacy;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescInteger 
			ContributionId
			{
			get
				{
				if(_ContributionId==null)
					{
					_ContributionId=CreateDescInteger(_ID_ContributionId,_CL_ContributionId,"ContributionId");
					}
					
				return _ContributionId;
				}
			}

		[ExtCore.VirtualColumnDescriptor]
		public
			ExtCore_DescInteger 
			CycleId
			{
			get
				{
				if(_CycleId==null)
					{
					_CycleId=CreateDescInteger(_ID_CycleId,_CL_CycleId,"CycleId");
					_CycleId.Derivation=@"0";
					}
					
				return _CycleId;
				}
			}

		[ExtCore.VirtualColumnDescriptor]
		public
			ExtCore_DescInteger 
			DateDueDay
			{
			get
				{
				if(_DateDueDay==null)
					{
					_DateDueDay=CreateDescInteger(_ID_DateDueDay,_CL_DateDueDay,"DateDueDay",GetDerivation_PledgeDueDay);
					}
					
				return _DateDueDay;
				}
			}

		[ExtCore.VirtualColumnDescriptor]
		public
			ExtCore_DescInteger 
			DateDueMonth
			{
			get
				{
				if(_DateDueMonth==null)
					{
					_DateDueMonth=CreateDescInteger(_ID_DateDueMonth,_CL_DateDueMonth,"DateDueMonth",GetDerivation_PledgeDueMonth);
					}
					
				return _DateDueMonth;
				}
			}

		[ExtCore.VirtualColumnDescriptor]
		public
			ExtCore_DescInteger 
			DateDueYear
			{
			get
				{
				if(_DateDueYear==null)
					{
					_DateDueYear=CreateDescInteger(_ID_DateDueYear,_CL_DateDueYear,"DateDueYear",GetDerivation_PledgeDueYear);
					}
					
				return _DateDueYear;
				}
			}

		[ExtCore.VirtualColumnDescriptor]
		public
			ExtCore_DescInteger 
			PaymentMethodId
			{
			get
				{
				if(_PaymentMethodId==null)
					{
					_PaymentMethodId=CreateDescInteger(_ID_PaymentMethodId,_CL_PaymentMethodId,"PaymentMethodId");
					_PaymentMethodId.Derivation=@"0";
					}
					
				return _PaymentMethodId;
				}
			}

		[ExtCore.IdentityKey]
		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescInteger 
			PledgeDetailId
			{
			get
				{
				if(_PledgeDetailId==null)
					{
					_PledgeDetailId=CreateDescInteger_Identity(_ID_PledgeDetailId,_CL_PledgeDetailId,"PledgeDetailId");
					}
					
				return _PledgeDetailId;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescInteger 
			PledgeHeaderId
			{
			get
				{
				if(_PledgeHeaderId==null)
					{
					_PledgeHeaderId=CreateDescInteger(_ID_PledgeHeaderId,_CL_PledgeHeaderId,"PledgeHeaderId");
					}
					
				return _PledgeHeaderId;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescInteger 
			VoterId
			{
			get
				{
				if(_VoterId==null)
					{
					_VoterId=CreateDescInteger(_ID_VoterId,_CL_VoterId,"VoterId");
					}
					
				return _VoterId;
				}
			}

		[ExtCore.VirtualColumnDescriptor]
		public
			ExtCore_DescString 
			CheckNumber
			{
			get
				{
				if(_CheckNumber==null)
					{
					_CheckNumber=CreateDescString(_ID_CheckNumber,_CL_CheckNumber,"CheckNumber",50);
					_CheckNumber.Derivation="''";
					}
					
				return _CheckNumber;
				}
			}

		[ExtCore.ColumnDescriptor]
		public
			ExtCore_DescString 
			Note
			{
			get
				{
				if(_Note==null)
					{
					_Note=CreateDescString(_ID_Note,_CL_Note,"Note",255);
					}
					
				return _Note;
				}
			}

		/// <summary> Selects a predefined group of columns. </summary>
		///
		/// <param name="intSelectColumnGroup"> Group the select column belongs to. </param>
		///
		/// <exception cref="ExtCore_Exception">    Thrown when an Ext Core error condition occurs. </exception>

		public
			override void 
			SelectColumnGroup(
			int 
			intSelectColumnGroup
			)
			{
			switch(intSelectColumnGroup)
				{
				case 132449:
					SelectColumnGroup_1();
					return ;
				}
			throw new
				ExtCore_Exception(
				);
			}
		
		public 
			void 
			SelectColumnGroup_1(
			)
			{
			if(ColumnGroupSelected!=0)
				{
				ThrowError_ColumnGroupAlreadySelected();
				}
			
			SelectColumn(PledgeDetailId);
			SelectColumn(Amount);
			SelectColumn(AmountOpen);
			SelectColumn(AmountReceived);
			SelectColumn(AmountWrittenOff);
			SelectColumn(DateDue);
			ColumnGroupSelected=132449;
			}
		
		#endregion
		#region Overrides

		public
			override void
			Correct(
			ExtCore_SqlConn
			sqlconn
			)
			{
			}

		public 
			override void 
			CreateDescriptors(
			)
			{
			}

		public
			override void
			CreateTableExtension(
			)
			{
			if(_TableExtension==null)
				{
				context.global.TableExtensions.GetInstance_PledgeDetail(this);
				}
			}

		#endregion
		#region Support

		public
			override void
			DefineConstraints(
			)
			{
			DefineConstraint_Unique(PledgeHeaderId,PledgeDetailId);
			DefineConstraint_Foreign(PledgeHeaderId,"TB044001","CL043998");
			DefineConstraint_Foreign(VoterId,"TB005498","CL005500");
			}
		
		public
			override void
			DefineIndexes(
			)
			{
			DefineIndex(PledgeHeaderId);
			DefineIndex(VoterId);
			}
		
		public
			override void
			SetDefaultOrder(
			)
			{
			SetOrder(
				DateDue,
				sqlpledgeheader.sqlvoter.LastName,
				sqlpledgeheader.sqlvoter.FirstName,
				sqlpledgeheader.sqlvoter.MiddleName,
				PledgeDetailId
				);
			}

		public
			override void 
			SetTableInfo(
			)
			{
			TableName="TB044002";
			TableId=44002;
			ViewName="viewPledgeDetail";
			SymbolicName="PledgeDetail";
			DisplayName="Pledge Detail";
			TriggersSupplied=true;
			SqlInitialize();
			}
		
		public void EnsureSelected_MergeFields()
		{
			EnsureSelected(DateDue);
			EnsureSelected(OriginalAmountLegacy);
			EnsureSelected(PledgeDetailId);
			EnsureSelected(PledgeHeaderId);
			EnsureSelected(VoterId);
			EnsureSelected(Amount);
			EnsureSelected(DateDue);

			EnsureSelected(sqlpledgeheader.sqlvoter.CreateDate);
			EnsureSelected(sqlpledgeheader.sqlvoter.Title);
			EnsureSelected(sqlpledgeheader.sqlvoter.NickName);
			EnsureSelected(sqlpledgeheader.sqlvoter.FirstName);
			EnsureSelected(sqlpledgeheader.sqlvoter.MiddleName);
			EnsureSelected(sqlpledgeheader.sqlvoter.LastName);
			EnsureSelected(sqlpledgeheader.AmountOpen);
			EnsureSelected(sqlpledgeheader.Amount);
			EnsureSelected(sqlpledgeheader.AmountReceived);
			EnsureSelected(sqlpledgeheader.OriginalAmount);
			EnsureSelected(sqlpledgeheader.PledgeDate);
			EnsureSelected(sqlpledgeheader.FirstScheduledPaymentDate);
			EnsureSelected(sqlpledgeheader.LastScheduledPaymentDate);
			EnsureSelected(sqlpledgeheader.PledgeStrength);
			EnsureSelected(sqlpledgeheader.PledgeNote);
			EnsureSelected(sqlpledgeheader.sqlevent.EventName);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqlhousehold.EnvelopeName);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqlhousehold.SalutationName);

			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.Street);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.Street2);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.Street3);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.City);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.State);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.ZipCode);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.NationCode);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.County);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.StreetCityStateZipBlock); 

			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressHome.Street);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressHome.Street2);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressHome.Street3);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressHome.City);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressHome.State);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressHome.ZipCode);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressHome.NationCode);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressHome.County);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressHome.StreetCityStateZipBlock); 

			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.Street);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.Street2);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.Street3);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.City);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.State);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.ZipCode);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.NationCode);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.County);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressMailing.StreetCityStateZipBlock); 

			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressWork.Street);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressWork.Street2);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressWork.Street3);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressWork.City);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressWork.State);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressWork.ZipCode);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressWork.NationCode);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressWork.County);
			EnsureSelected(sqlpledgeheader.sqlvoter.sqladdressWork.StreetCityStateZipBlock); 

			EnsureSelected(sqlpledgeheader.sqlvoter.PhoneHome);
			EnsureSelected(sqlpledgeheader.sqlvoter.EmailAddress);
			EnsureSelected(sqlpledgeheader.sqlvoter.BirthDate);
			EnsureSelected(sqlpledgeheader.sqlvoter.Employer);
			EnsureSelected(sqlpledgeheader.sqlvoter.JobTitle);
			EnsureSelected(sqlpledgeheader.sqlvoter.PhoneBus);
			
			EnsureSelected_MergeFields_PrimaryContact();

		}

		public void EnsureSelected_MergeFields_PrimaryContact()
		{
			sqlpledgeheader.sqlvoter.sqlvoterPrimaryContact.EnsureSelected_MergeFields_PrimaryContact(this);
			
		}

		#endregion
		#region Derivations

		public 
			string 
			GetDerivation_AmountOpen(
			)
			{
			return "("
				+Amount.SqlColName
				+"-"
				+AmountReceived.SqlColName
				+"-"
				+AmountWrittenOff.SqlColName
				+")";
			}
		
		public 
			string 
			GetDerivation_AmountReceived(
			)
			{
			return GetSql_Sum(
				"TB045928",
				"CL045932",
				"CL045931",
				null
				);
			}
		
		public 
			string 
			GetDerivation_Open(
			)
			{
			string 
				strDerivation;
			
			string
				strTest_OpenAmountIsZero
				=StringFromRelation(
					context,
					Amount,
					"=",
					0.00m
					);

			string
				strTest_OpenAmountNotEqualsReceived
				=StringFromRelation(
					context,
					Amount,
					"<>",
					AmountReceived
					);

			string
				strTest_OpenAmountIsZeroOrNotEqualsReceived
				=StringFromOr(
					context,
					strTest_OpenAmountIsZero,
					strTest_OpenAmountNotEqualsReceived
					);

			strDerivation
				=
				"(" + "CASE WHEN "
				+strTest_OpenAmountIsZeroOrNotEqualsReceived
				+" THEN "+"1"+" ELSE "+"0"+" END"+")";

		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(
			context,
			strDerivation,
			ExtCore_Debug.GetSourceLoc()
			);

			return strDerivation;
			}
		
		public 
			string 
			GetDerivation_PledgeDueDay(
			)
			{
			return "("
				+"Day("
				+_CL_DateDue
				+")"
				+")";
			}
		
		public 
			string 
			GetDerivation_PledgeDueMonth(
			)
			{
			return "("
				+"Month("
				+_CL_DateDue
				+")"
				+")";
			}
		
		public 
			string 
			GetDerivation_PledgeDueYear(
			)
			{
			return "("
				+"Year("
				+_CL_DateDue
				+")"
				+")";
			}
		
		#endregion
		#region Triggers

		/// <summary> Gets the reflection information. </summary>
		///
		/// <returns> The reflection information. </returns>

		[ExtCore.AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			Type
				myType = this.GetType();
			PropertyInfo[]
				arrPropertyInfo = myType.GetProperties();
			FieldInfo[]
				arrFieldInfo = myType.GetFields(
					BindingFlags.Public
					|BindingFlags.NonPublic
					|BindingFlags.Instance);
			return(arrPropertyInfo,arrFieldInfo);
		}

		#endregion
		}
	}
