#pragma warning disable 1591, 0109, 1572, 1573

namespace TrlCore
	{
	using System;

	using global::ExtCore;

	public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
		{
		//------------------------------------------------------------
		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_Demo { get
			{
			if ( _RecordCount_Demo == null )
				{
				_RecordCount_Demo = CreateDescInteger ( _ID_RecordCount_Demo, _CL_RecordCount_Demo, "RecordCount_Demo", GetDerivation_RecordCount_Demo );
				_RecordCount_Demo.LicenseDatabaseOnly = true;
				}
			return _RecordCount_Demo;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_EmailClickedLink { get
			{
			if ( _RecordCount_EmailClickedLink == null )
				{
				_RecordCount_EmailClickedLink = CreateDescInteger ( _ID_RecordCount_EmailClickedLink, _CL_RecordCount_EmailClickedLink, "RecordCount_EmailClickedLink", GetDerivation_RecordCount_EmailClickedLink );
				}
			return _RecordCount_EmailClickedLink;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_EmailMessage { get
			{
			if ( _RecordCount_EmailMessage == null )
				{
				_RecordCount_EmailMessage = CreateDescInteger ( _ID_RecordCount_EmailMessage, _CL_RecordCount_EmailMessage, "RecordCount_EmailMessage", GetDerivation_RecordCount_EmailMessage );
				}
			return _RecordCount_EmailMessage;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_EventTicket { get
			{
			if ( _RecordCount_EventTicket == null )
				{
				_RecordCount_EventTicket = CreateDescInteger ( _ID_RecordCount_EventTicket, _CL_RecordCount_EventTicket, "RecordCount_EventTicket", GetDerivation_RecordCount_EventTicket );
				}
			return _RecordCount_EventTicket;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_Image { get
			{
			if ( _RecordCount_Image == null )
				{
				_RecordCount_Image = CreateDescInteger ( _ID_RecordCount_Image, _CL_RecordCount_Image, "RecordCount_Image", GetDerivation_RecordCount_Image );
				}
			return _RecordCount_Image;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_LawnSign { get
			{
			if ( _RecordCount_LawnSign == null )
				{
				_RecordCount_LawnSign = CreateDescInteger ( _ID_RecordCount_LawnSign, _CL_RecordCount_LawnSign, "RecordCount_LawnSign", GetDerivation_RecordCount_LawnSign );
				}
			return _RecordCount_LawnSign;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_Log { get
			{
			if ( _RecordCount_Log == null )
				{
				_RecordCount_Log = CreateDescInteger ( _ID_RecordCount_Log, _CL_RecordCount_Log, "RecordCount_Log", GetDerivation_RecordCount_Log );
				}
			return _RecordCount_Log;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_MarketingNotion { get
			{
			if ( _RecordCount_MarketingNotion == null )
				{
				_RecordCount_MarketingNotion = CreateDescInteger ( _ID_RecordCount_MarketingNotion, _CL_RecordCount_MarketingNotion, "RecordCount_MarketingNotion", GetDerivation_RecordCount_MarketingNotion );
				}
			return _RecordCount_MarketingNotion;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_Order { get
			{
			if ( _RecordCount_Order == null )
				{
				_RecordCount_Order = CreateDescInteger ( _ID_RecordCount_Order, _CL_RecordCount_Order, "RecordCount_Order", GetDerivation_RecordCount_Order );
				}
			return _RecordCount_Order;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_OrderLine { get
			{
			if ( _RecordCount_OrderLine == null )
				{
				_RecordCount_OrderLine = CreateDescInteger ( _ID_RecordCount_OrderLine, _CL_RecordCount_OrderLine, "RecordCount_OrderLine", GetDerivation_RecordCount_OrderLine );
				}
			return _RecordCount_OrderLine;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_OtherHouseholdContr { get
			{
			if ( _RecordCount_OtherHouseholdContr == null )
				{
				_RecordCount_OtherHouseholdContr = CreateDescInteger ( _ID_RecordCount_OtherHouseholdContr, _CL_RecordCount_OtherHouseholdContr, "RecordCount_OtherHouseholdContr", GetDerivation_RecordCount_OtherHouseholdContr );
				}
			return _RecordCount_OtherHouseholdContr;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_PledgeContribution { get
			{
			if ( _RecordCount_PledgeContribution == null )
				{
				_RecordCount_PledgeContribution = CreateDescInteger ( _ID_RecordCount_PledgeContribution, _CL_RecordCount_PledgeContribution, "RecordCount_PledgeContribution", GetDerivation_RecordCount_PledgeContribution );
				}
			return _RecordCount_PledgeContribution;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_PledgeDetail { get
			{
			if ( _RecordCount_PledgeDetail == null )
				{
				_RecordCount_PledgeDetail = CreateDescInteger ( _ID_RecordCount_PledgeDetail, _CL_RecordCount_PledgeDetail, "RecordCount_PledgeDetail", GetDerivation_RecordCount_PledgeDetail );
				}
			return _RecordCount_PledgeDetail;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_PledgeHeader { get
			{
			if ( _RecordCount_PledgeHeader == null )
				{
				_RecordCount_PledgeHeader = CreateDescInteger ( _ID_RecordCount_PledgeHeader, _CL_RecordCount_PledgeHeader, "RecordCount_PledgeHeader", GetDerivation_RecordCount_PledgeHeader );
				}
			return _RecordCount_PledgeHeader;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_Poll { get
			{
			if ( _RecordCount_Poll == null )
				{
				_RecordCount_Poll = CreateDescInteger ( _ID_RecordCount_Poll, _CL_RecordCount_Poll, "RecordCount_Poll", GetDerivation_RecordCount_Poll );
				}
			return _RecordCount_Poll;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_PollAnswer { get
			{
			if ( _RecordCount_PollAnswer == null )
				{
				_RecordCount_PollAnswer = CreateDescInteger ( _ID_RecordCount_PollAnswer, _CL_RecordCount_PollAnswer, "RecordCount_PollAnswer", GetDerivation_RecordCount_PollAnswer );
				}
			return _RecordCount_PollAnswer;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_PollQuestion { get
			{
			if ( _RecordCount_PollQuestion == null )
				{
				_RecordCount_PollQuestion = CreateDescInteger ( _ID_RecordCount_PollQuestion, _CL_RecordCount_PollQuestion, "RecordCount_PollQuestion", GetDerivation_RecordCount_PollQuestion );
				}
			return _RecordCount_PollQuestion;
			} }

		//------------------------------------------------------------
		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_Quotation { get
			{
			if ( _RecordCount_Quotation == null )
				{
				_RecordCount_Quotation = CreateDescInteger ( _ID_RecordCount_Quotation, _CL_RecordCount_Quotation, "RecordCount_Quotation", GetDerivation_RecordCount_Quotation );
				_RecordCount_Quotation.LicenseDatabaseOnly = true;
				}
			return _RecordCount_Quotation;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_RelationAsObject { get
			{
			if ( _RecordCount_RelationAsObject == null )
				{
				_RecordCount_RelationAsObject = CreateDescInteger ( _ID_RecordCount_RelationAsObject, _CL_RecordCount_RelationAsObject, "RecordCount_RelationAsObject", GetDerivation_RecordCount_RelationAsObject );
				}
			return _RecordCount_RelationAsObject;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_RelationAsSubject { get
			{
			if ( _RecordCount_RelationAsSubject == null )
				{
				_RecordCount_RelationAsSubject = CreateDescInteger ( _ID_RecordCount_RelationAsSubject, _CL_RecordCount_RelationAsSubject, "RecordCount_RelationAsSubject", GetDerivation_RecordCount_RelationAsSubject );
				}
			return _RecordCount_RelationAsSubject;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_SoftCredit { get
			{
			if ( _RecordCount_SoftCredit == null )
				{
				_RecordCount_SoftCredit = CreateDescInteger ( _ID_RecordCount_SoftCredit, _CL_RecordCount_SoftCredit, "RecordCount_SoftCredit", GetDerivation_RecordCount_SoftCredit );
				}
			return _RecordCount_SoftCredit;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_TimeLog { get
			{
			if ( _RecordCount_TimeLog == null )
				{
				_RecordCount_TimeLog = CreateDescInteger ( _ID_RecordCount_TimeLog, _CL_RecordCount_TimeLog, "RecordCount_TimeLog", GetDerivation_RecordCount_TimeLog );
				}
			return _RecordCount_TimeLog;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_VoterDocument { get
			{
			if ( _RecordCount_VoterDocument == null )
				{
				_RecordCount_VoterDocument = CreateDescInteger ( _ID_RecordCount_VoterDocument, _CL_RecordCount_VoterDocument, "RecordCount_VoterDocument", GetDerivation_RecordCount_VoterDocument );
				}
			return _RecordCount_VoterDocument;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_VoterEvent { get
			{
			if ( _RecordCount_VoterEvent == null )
				{
				_RecordCount_VoterEvent = CreateDescInteger ( _ID_RecordCount_VoterEvent, _CL_RecordCount_VoterEvent, "RecordCount_VoterEvent", GetDerivation_RecordCount_VoterEvent );
				}
			return _RecordCount_VoterEvent;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_VoterHistory { get
			{
			if ( _RecordCount_VoterHistory == null )
				{
				_RecordCount_VoterHistory = CreateDescInteger ( _ID_RecordCount_VoterHistory, _CL_RecordCount_VoterHistory, "RecordCount_VoterHistory", GetDerivation_RecordCount_VoterHistory );
				}
			return _RecordCount_VoterHistory;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger RecordCount_VoterMatch { get
			{
			if ( _RecordCount_VoterMatch == null )
				{
				_RecordCount_VoterMatch = CreateDescInteger ( _ID_RecordCount_VoterMatch, _CL_RecordCount_VoterMatch, "RecordCount_VoterMatch", GetDerivation_RecordCount_VoterMatch );
				}
			return _RecordCount_VoterMatch;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger Sequence { get
			{
			if ( _Sequence == null )
				{
				_Sequence = CreateDescInteger ( _ID_Sequence, _CL_Sequence, "Sequence" );
				_Sequence.Derivation = "(0)";
				}
			return _Sequence;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString BuyerCommentFromSalesOrder { get
			{
			if ( _BuyerCommentFromSalesOrder == null )
				{
				_BuyerCommentFromSalesOrder = CreateDescString ( _ID_BuyerCommentFromSalesOrder, _CL_BuyerCommentFromSalesOrder, "BuyerCommentFromSalesOrder", 64000, true, false, GetDerivation_MostRecentBuyerCommentSalesOrder );
				}
			return _BuyerCommentFromSalesOrder;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString ContributorTypeName { get
			{
			if ( _ContributorTypeName == null )
				{
				_ContributorTypeName = CreateDescString ( _ID_ContributorTypeName, _CL_ContributorTypeName, "ContributorTypeName", 100, GetDerivation_ContributorTypeName );
				}
			return _ContributorTypeName;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString DeDupeStringDerived { get
			{
			if ( _DeDupeStringDerived == null )
				{
				_DeDupeStringDerived = CreateDescString ( _ID_DeDupeStringDerived, _CL_DeDupeStringDerived, "DeDupeStringDerived", 255, GetDerivation_FuzzyDupeStringBuild );
				}
			return _DeDupeStringDerived;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString EnvelopeName { get
			{
			if ( _EnvelopeName == null )
				{
				_EnvelopeName = CreateDescString ( _ID_EnvelopeName, _CL_EnvelopeName, "EnvelopeName", 255, true, false, GetDerivation_EnvelopeName );
				}
			return _EnvelopeName;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString FirstLastName { get
			{
			if ( _FirstLastName == null )
				{
				_FirstLastName = CreateDescString ( _ID_FirstLastName, _CL_FirstLastName, "FirstLastName", 255, true, false, GetDerivation_FirstLastName );
				}
			return _FirstLastName;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString LastFirstMiddleName { get
			{
			if ( _LastFirstMiddleName == null )
				{
				_LastFirstMiddleName = CreateDescString ( _ID_LastFirstMiddleName, _CL_LastFirstMiddleName, "LastFirstMiddleName", 255, true, false, GetDerivation_LastFirstMiddleName );
				}
			return _LastFirstMiddleName;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString MembershipDuration { get
			{
			if ( _MembershipDuration == null )
				{
				_MembershipDuration = CreateDescString ( _ID_MembershipDuration, _CL_MembershipDuration, "MembershipDuration", 255, GetDerivation_MembershipDuration );
				}
			return _MembershipDuration;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString MembershipProductDescription { get
			{
			if ( _MembershipProductDescription == null )
				{
				_MembershipProductDescription = CreateDescString ( _ID_MembershipProductDescription, _CL_MembershipProductDescription, "MembershipProductDescription", 255, GetDerivation_MembershipProductDescription );
				}
			return _MembershipProductDescription;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString MostRecentNote { get
			{
			if ( _MostRecentNote == null )
				{
				_MostRecentNote = CreateDescString ( _ID_MostRecentNote, _CL_MostRecentNote, "MostRecentNote", 64000, GetDerivation_MostRecentNote );
				}
			return _MostRecentNote;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString MostRecentSignUpComment { get
			{
			if ( _MostRecentSignUpComment == null )
				{
				_MostRecentSignUpComment = CreateDescString ( _ID_MostRecentSignUpComment, _CL_MostRecentSignUpComment, "MostRecentSignUpComment", 64000, GetDerivation_MostRecentSignUpComment );
				}
			return _MostRecentSignUpComment;
			} }

		//------------------------------------------------------------
		[VirtualColumnDescriptor]
		public ExtCore_DescString SalutationName { get
			{
			if ( _SalutationName == null )
				{
				_SalutationName = CreateDescString ( _ID_SalutationName, _CL_SalutationName, "SalutationName", 255, true, false, GetDerivation_SalutationName );
				}
			return _SalutationName;
			} }
		//————————————————————————————————————————————————————————————
		public string GetDer_AmountTaxDeductibleDateRange ()
			{
			string sql;
			if ( context.@global.sqlcommitteeLogon == null ) sql = "0"; else
			if ( context.@global.sqlcommitteeLogon.ElectionPrevGenId.Selected )
				{
				String SubAmount;
				if ( context.UseQ )
					{
					TrlCore_SqlTable_Contribution C = new TrlCore_SqlTable_Contribution ( context );
					C.TableNameAs = "TB047927";
					SubAmount = StringFromRelation ( context, C.ContactId, "=", ContactId.SqlColName );
					SubAmount = StringFromRelationAnd ( context, SubAmount, C.CommitteeId, "<=", 1 );
					SubAmount = StringFromAnd ( context, SubAmount, StringFromDateRange ( context, context.@global.sqlcommitteeLogon, C.ContributionDate.SqlColName, context.@global.sqlcommitteeLogon.Date_Special_Start, context.@global.sqlcommitteeLogon.Date_Special_End ) );
					sql = "(SELECT SUM (" + C.AmountTaxDeductible.SqlColName + ") " + C.GetSql_FromClause() + " WHERE " + SubAmount + ")";
					}
				else
					{
					SubAmount = StringFromRelation ( context, "CL010595", "=", ContactId.SqlColName );
					SubAmount = StringFromRelationAnd ( context, SubAmount, "CL010796", "<=", 1 );
					SubAmount = StringFromAnd ( context, SubAmount, StringFromDateRange ( context, context.@global.sqlcommitteeLogon, "CL010568", context.@global.sqlcommitteeLogon.Date_Special_Start, context.@global.sqlcommitteeLogon.Date_Special_End ) );
					sql = "(SELECT SUM (CL049763) FROM TB010611 WHERE " + SubAmount + ")";
					}
				}
			else sql = "0";
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly ( context, sql, ExtCore_Debug.GetSourceLoc ( "GetDer_AmountTaxDeductibleDateRange", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.VirtualColumns.CS", 3310 ) );
			return sql;
			}

		//————————————————————————————————————————————————————————————
		public string GetDer_AmountTaxDeductibleDateRange_Server ()
			{
			this.GetCommitteePrimary();
			string sql,SubAmount;
			if ( context.UseQ )
				{
				TrlCore_SqlTable_Contribution C = new TrlCore_SqlTable_Contribution ( context );
				C.TableNameAs = "TB047927";
				SubAmount = StringFromRelation ( context, C.ContactId, "=", ContactId.SqlColName );
				SubAmount = StringFromRelationAnd ( context, SubAmount, C.CommitteeId, "<=", 1 );
				SubAmount = StringFromAnd ( context, SubAmount, StringFromDateRange ( context, context.@global.sqlcommitteeLogon, C.ContributionDate.SqlColName, this.sqlCommitteePrimary.Date_Special_Start, this.sqlCommitteePrimary.Date_Special_End ) );
				sql = "(SELECT SUM (" + C.AmountTaxDeductible.SqlColName + ") " + C.GetSql_FromClause() + " WHERE " + SubAmount + ")";
				}
			else
				{
				SubAmount = StringFromRelation ( context, "CL010595", "=", ContactId.SqlColName );
				SubAmount = StringFromRelationAnd ( context, SubAmount, "CL010796", "<=", 1 );
				SubAmount = StringFromAnd ( context, SubAmount, StringFromDateRange ( context, context.@global.sqlcommitteeLogon, "CL010568", this.sqlCommitteePrimary.Date_Special_Start, this.sqlCommitteePrimary.Date_Special_End ) );
				sql = "(SELECT SUM (CL049763) FROM TB010611 WHERE " + SubAmount + ")";
				}
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly ( context, sql, ExtCore_Debug.GetSourceLoc ( "GetDer_AmountTaxDeductibleDateRange_Server", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.VirtualColumns.CS", 3341 ) );
			return sql;
			}

		//————————————————————————————————————————————————————————————
		public string GetDer_ContributionCashCheckCreditOnlyDateRange ()
			{
			return "";
			}

		//————————————————————————————————————————————————————————————
		public string GetDer_MonetaryContributions ()
			{
			string sql,SubAmount;
			if ( context.UseQ )
				{
				TrlCore_SqlTable_Contribution C = new TrlCore_SqlTable_Contribution ( context );
				C.TableNameAs = "TB047927";
				SubAmount = StringFromRelation ( context, C.ContactId, "=", ContactId.SqlColName );
				SubAmount = StringFromRelationAnd ( context, SubAmount, C.CommitteeId, "<=", 1 );
				SubAmount = StringFromRelationAnd ( context, SubAmount, C.PaymentMethodId, "<>", 4 );
				sql = "(SELECT SUM (" + C.AmountAfterRefunds.SqlColName + ") " + C.GetSql_FromClause() + " WHERE " + SubAmount + ")";
				}
			else
				{
				SubAmount = StringFromRelation ( context, "CL010595", "=", ContactId.SqlColName );
				SubAmount = StringFromRelationAnd ( context, SubAmount, "CL010796", "<=", 1 );
				SubAmount = StringFromRelationAnd ( context, SubAmount, "CL010582", "<>", 4 );
				sql = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + SubAmount + ")";
				}
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly ( context, sql, ExtCore_Debug.GetSourceLoc ( "GetDer_MonetaryContributions", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.VirtualColumns.CS", 3412 ) );
			return sql;
			}

		//————————————————————————————————————————————————————————————
		public string GetDer_MonetaryContributions_count ()
			{
			string sql,SubAmount;
			if ( context.UseQ )
				{
				TrlCore_SqlTable_Contribution C = new TrlCore_SqlTable_Contribution ( context );
				C.TableNameAs = "TB047927";
				SubAmount = StringFromRelation ( context, C.ContactId, "=", ContactId.SqlColName );
				SubAmount = StringFromRelationAnd ( context, SubAmount, C.CommitteeId, "<=", 1 );
				SubAmount = StringFromRelationAnd ( context, SubAmount, C.PaymentMethodId, "<>", 4 );
				sql = "(SELECT COUNT (*) " + C.GetSql_FromClause() + " WHERE " + SubAmount + ")";
				}
			else
				{
				SubAmount = StringFromRelation ( context, "CL010595", "=", ContactId.SqlColName );
				SubAmount = StringFromRelationAnd ( context, SubAmount, "CL010796", "<=", 1 );
				SubAmount = StringFromRelationAnd ( context, SubAmount, "CL010582", "<>", 4 );
				sql = "(SELECT COUNT (*) FROM TB010611 WHERE " + SubAmount + ")";
				}
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly ( context, sql, ExtCore_Debug.GetSourceLoc ( "GetDer_MonetaryContributions_count", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.VirtualColumns.CS", 3441 ) );
			return sql;
			}

		//————————————————————————————————————————————————————————————
		public string GetDer_MonetaryContributions_DateOfMaxPmt ()
			{ 
			return "";
			}

		}
	}
