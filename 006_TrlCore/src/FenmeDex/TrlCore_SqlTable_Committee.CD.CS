using ExtCore;
using System.Reflection;
namespace TrlCore
{
    public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
    {
		public void SelectColumnGroup_Group2()
		{
			if(ColumnGroupSelected != 0)
			{
				ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc("SelectColumnGroup_Group2", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Committee.CS", 926));
			}
			SelectColumn(CommitteeId);
			SelectColumn(CommitteeName);
			SelectColumn(AristotleConversion);
			SelectColumn(ElectionId);
			SelectColumn(NationCode);
			SelectColumn(sqlelection.ElectionId);
			SelectColumn(sqlelection.PollWatchActive);
			SelectColumn(sqlelection.PollWatchVotedAttributeId);
			ColumnGroupSelected = 2;
		}
		public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
		{
			string whereAsstTreasurer = ExtCore_SqlTable.StringFromNotNull(context, AsstTreasurerContactId);
			whereAsstTreasurer = ExtCore_SqlTable.StringFromRelationAnd(context, whereAsstTreasurer, AsstTreasurerContactId, "=", sqlparmVoterId);
			string whereCandidate = ExtCore_SqlTable.StringFromNotNull(context, CandidateContactId);
			whereCandidate = ExtCore_SqlTable.StringFromRelationAnd(context, whereCandidate, CandidateContactId, "=", sqlparmVoterId);
			string whereChairPerson = ExtCore_SqlTable.StringFromNotNull(context, ChairPersonContactId);
			whereChairPerson = ExtCore_SqlTable.StringFromRelationAnd(context, whereChairPerson, ChairPersonContactId, "=", sqlparmVoterId);
			string whereCustodian = ExtCore_SqlTable.StringFromNotNull(context, CustodianofRecordsVoterId);
			whereCustodian = ExtCore_SqlTable.StringFromRelationAnd(context, whereCustodian, CustodianofRecordsVoterId, "=", sqlparmVoterId);
			string whereTreasurer = ExtCore_SqlTable.StringFromNotNull(context, TreasurerContactId);
			whereTreasurer = ExtCore_SqlTable.StringFromRelationAnd(context, whereTreasurer, TreasurerContactId, "=", sqlparmVoterId);
			Where(whereAsstTreasurer);
			WhereOr(whereCandidate);
			WhereOr(whereChairPerson);
			WhereOr(whereCustodian);
			WhereOr(whereTreasurer);
			SetOrder(CommitteeId);
			SetSqlSelect();
			return strSql;
		}
		public override void SetDefaultOrder()
		{
			SetOrder(CommitteeName, CommitteeId);
		}
		public override void SetTableInfo()
		{
			TableName = "TB009974";
			TableId = 9974;
			ViewName = "viewCommittee";
			DisplayName = context.global.GetCommitteeLabel();
			SymbolicName = context.global.GetCommitteeLabel();
			TriggersSupplied = true;
			SqlInitialize();
		}
		public override void UpdateVirtualColumns()
		{
			if(!context.global.IsInternalMarketingMode) { return; }
			if(DemoConversionRate.Selected && DemosCompleted.Selected && DemosConverted.Selected)
			{
				DemoConversionRate.Data = ExtCore_Int32.Divide(context, DemosConverted.Data * 100, DemosCompleted.Data, 2);
			}
			if(DemoConversionRate_CampaignManager.Selected && DemosCompleted_CampaignManager.Selected && DemosConverted_CampaignManager.Selected)
			{
				DemoConversionRate_CampaignManager.Data = ExtCore_Int32.Divide(context, DemosConverted_CampaignManager.Data * 100, DemosCompleted_CampaignManager.Data, 2);
			}
			if(DemoConversionRate_NonProfitManager.Selected && DemosCompleted_NonProfitManager.Selected && DemosConverted_NonProfitManager.Selected)
			{
				DemoConversionRate_NonProfitManager.Data = ExtCore_Int32.Divide(context, DemosConverted_NonProfitManager.Data * 100, DemosCompleted_NonProfitManager.Data, 2);
			}
			if(DemoConversionRate_NonProfitMgr_SA.Selected && DemosCompleted_NonProfitManager_SA.Selected && DemosConverted_NonProfitManager_SA.Selected)
			{
				DemoConversionRate_NonProfitMgr_SA.Data = ExtCore_Int32.Divide(context, DemosConverted_NonProfitManager_SA.Data * 100, DemosCompleted_NonProfitManager_SA.Data, 2);
			}
			if(DemoConversionRate_NonProfitMgr_Cpt.Selected && DemosCompleted_NonProfitManager_Cpt.Selected && DemosConverted_NonProfitManager_Cpt.Selected)
			{
				DemoConversionRate_NonProfitMgr_Cpt.Data = ExtCore_Int32.Divide(context, DemosConverted_NonProfitManager_Cpt.Data * 100, DemosCompleted_NonProfitManager_Cpt.Data, 2);
			}
			if(DemoConversionRate_NonProfitMgr_Oth.Selected && DemosCompleted_NonProfitManager_Oth.Selected && DemosConverted_NonProfitManager_Oth.Selected)
			{
				DemoConversionRate_NonProfitMgr_Oth.Data = ExtCore_Int32.Divide(context, DemosConverted_NonProfitManager_Oth.Data * 100, DemosCompleted_NonProfitManager_Oth.Data, 2);
			}
			if(DemoConversionRate_PacManager.Selected && DemosCompleted_PacManager.Selected && DemosConverted_PacManager.Selected)
			{
				DemoConversionRate_PacManager.Data = ExtCore_Int32.Divide(context, DemosConverted_PacManager.Data * 100, DemosCompleted_PacManager.Data, 2);
			}
			bool reconcileColumnsSelected = ContributionTotal_Reconcile.Selected && ContributionTotal.Selected
				&& ContributionTotal_CampaignManager.Selected && ContributionTotal_NonProfitManager.Selected
				&& ContributionTotal_Other.Selected && ContributionTotal_PacManager.Selected;
			if(reconcileColumnsSelected)
			{
				ContributionTotal_Reconcile.Data = ContributionTotal_CampaignManager.Data + ContributionTotal_NonProfitManager.Data + ContributionTotal_PacManager.Data + ContributionTotal_Other.Data - ContributionTotal.Data;
			}
		}
		#region SqlDescriptorDefinitions
		[ColumnDescriptor]public ExtCore_DescBool AddressChangeFlag
		{
			get
			{
				if(_AddressChangeFlag == null) {_AddressChangeFlag = CreateDescBool(_ID_AddressChangeFlag,_CL_AddressChangeFlag, "AddressChangeFlag" ); }
				return _AddressChangeFlag; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool AffiliatedCommittee
		{
			get
			{
				if(_AffiliatedCommittee == null) {_AffiliatedCommittee = CreateDescBool(_ID_AffiliatedCommittee,_CL_AffiliatedCommittee, "AffiliatedCommittee" ); }
				return _AffiliatedCommittee; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool ApplyCommitteeFilter
		{
			get
			{
				if(_ApplyCommitteeFilter == null) {_ApplyCommitteeFilter = CreateDescBool(_ID_ApplyCommitteeFilter,_CL_ApplyCommitteeFilter, "ApplyCommitteeFilter" ); }
				return _ApplyCommitteeFilter; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool AristotleConversion
		{
			get
			{
				if(_AristotleConversion == null) {_AristotleConversion = CreateDescBool(_ID_AristotleConversion,_CL_AristotleConversion, "AristotleConversion" ); }
				return _AristotleConversion; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool DisbursementPeriodActive
		{
			get
			{
				if(_DisbursementPeriodActive == null) {_DisbursementPeriodActive = CreateDescBool(_ID_DisbursementPeriodActive,_CL_DisbursementPeriodActive, "DisbursementPeriodActive" ); }
				return _DisbursementPeriodActive; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool DisplayPoliticalFields
		{
			get
			{
				if(_DisplayPoliticalFields == null) {_DisplayPoliticalFields = CreateDescBool(_ID_DisplayPoliticalFields,_CL_DisplayPoliticalFields, "DisplayPoliticalFields" ); }
				return _DisplayPoliticalFields; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool DuplicateUnsubscribeAtTop
		{
			get
			{
				if(_DuplicateUnsubscribeAtTop == null) {_DuplicateUnsubscribeAtTop = CreateDescBool(_ID_DuplicateUnsubscribeAtTop,_CL_DuplicateUnsubscribeAtTop, "DuplicateUnsubscribeAtTop" ); }
				return _DuplicateUnsubscribeAtTop; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool ElectIncLimitedVersion
		{
			get
			{
				if(_ElectIncLimitedVersion == null) {_ElectIncLimitedVersion = CreateDescBool(_ID_ElectIncLimitedVersion,_CL_ElectIncLimitedVersion, "ElectIncLimitedVersion" ); }
				return _ElectIncLimitedVersion; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool EmailCenterHeaderFooter
		{
			get
			{
				if(_EmailCenterHeaderFooter == null) {_EmailCenterHeaderFooter = CreateDescBool(_ID_EmailCenterHeaderFooter,_CL_EmailCenterHeaderFooter, "EmailCenterHeaderFooter" ); }
				return _EmailCenterHeaderFooter; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool EmailConfirmationFeatureActive
		{
			get
			{
				if(_EmailConfirmationFeatureActive == null) {_EmailConfirmationFeatureActive = CreateDescBool(_ID_EmailConfirmationFeatureActive,_CL_EmailConfirmationFeatureActive, "EmailConfirmationFeatureActive" ); }
				return _EmailConfirmationFeatureActive; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool EnableEmailAddressesDuringImport
		{
			get
			{
				if(_EnableEmailAddressesDuringImport == null) {_EnableEmailAddressesDuringImport = CreateDescBool(_ID_EnableEmailAddressesDuringImport,_CL_EnableEmailAddressesDuringImport, "EnableEmailAddressesDuringImport" ); }
				return _EnableEmailAddressesDuringImport; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool ExternalCommittee
		{
			get
			{
				if(_ExternalCommittee == null) {_ExternalCommittee = CreateDescBool(_ID_ExternalCommittee,_CL_ExternalCommittee, "ExternalCommittee", true ); }
				return _ExternalCommittee; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool FECHideMemosIfPayeeUndItemizedLevel
		{
			get
			{
				if(_FECHideMemosIfPayeeUndItemizedLevel == null) 
				{
					_FECHideMemosIfPayeeUndItemizedLevel = CreateDescBool(_ID_FECHideMemosIfPayeeUndItemizedLevel,_CL_FECHideMemosIfPayeeUndItemizedLevel, "FECHideMemosIfPayeeUndItemizedLevel" );
					_FECHideMemosIfPayeeUndItemizedLevel.EntityName = "FECHideMemosIfPayeeItemizedLevel"; 
				}
				return _FECHideMemosIfPayeeUndItemizedLevel; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool FecOption_SuppressElection
		{
			get
			{
				if(_FecOption_SuppressElection == null) 
				{
					_FecOption_SuppressElection = CreateDescBool(_ID_FecOption_SuppressElection,_CL_FecOption_SuppressElection, "FecOption_SuppressElection" );
					_FecOption_SuppressElection.EntityName = "SuppressElection"; 
				}
				return _FecOption_SuppressElection; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool flgCanEditCommitteeContribs
		{
			get
			{
				if(_flgCanEditCommitteeContribs == null) {_flgCanEditCommitteeContribs = CreateDescBool(_ID_flgCanEditCommitteeContribs,_CL_flgCanEditCommitteeContribs, "flgCanEditCommitteeContribs" ); }
				return _flgCanEditCommitteeContribs; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool flgLeadershipPAC
		{
			get
			{
				if(_flgLeadershipPAC == null) {_flgLeadershipPAC = CreateDescBool(_ID_flgLeadershipPAC,_CL_flgLeadershipPAC, "flgLeadershipPAC" ); }
				return _flgLeadershipPAC; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool HIPAA
		{
			get
			{
				if(_HIPAA == null) {_HIPAA = CreateDescBool(_ID_HIPAA,_CL_HIPAA, "HIPAA" ); }
				return _HIPAA; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool isPollingOn
		{
			get
			{
				if(_isPollingOn == null) 
				{
					_isPollingOn = CreateDescBool(_ID_isPollingOn,_CL_isPollingOn, "isPollingOn" );
					_isPollingOn.EntityName = "PollingOn"; 
				}
				return _isPollingOn; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool LargeDatabaseOptimization
		{
			get
			{
				if(_LargeDatabaseOptimization == null) {_LargeDatabaseOptimization = CreateDescBool(_ID_LargeDatabaseOptimization,_CL_LargeDatabaseOptimization, "LargeDatabaseOptimization" ); }
				return _LargeDatabaseOptimization; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool NameChangeFlag
		{
			get
			{
				if(_NameChangeFlag == null) {_NameChangeFlag = CreateDescBool(_ID_NameChangeFlag,_CL_NameChangeFlag, "NameChangeFlag" ); }
				return _NameChangeFlag; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool NeverUsed_IncludeNationOnLabels
		{
			get
			{
				if(_NeverUsed_IncludeNationOnLabels == null) 
				{
					_NeverUsed_IncludeNationOnLabels = CreateDescBool(_ID_NeverUsed_IncludeNationOnLabels,_CL_NeverUsed_IncludeNationOnLabels, "NeverUsed_IncludeNationOnLabels" );
					_NeverUsed_IncludeNationOnLabels.EntityName = "IncludeNationOnLabels"; 
				}
				return _NeverUsed_IncludeNationOnLabels; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool ProvideAccessToStateVoterList
		{
			get
			{
				if(_ProvideAccessToStateVoterList == null) 
				{
					_ProvideAccessToStateVoterList = CreateDescBool(_ID_ProvideAccessToStateVoterList,_CL_ProvideAccessToStateVoterList, "ProvideAccessToStateVoterList" );
					_ProvideAccessToStateVoterList.EntityName = "ProvideAccessToStateContactList"; 
				}
				return _ProvideAccessToStateVoterList; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool ReceiptPeriodActive
		{
			get
			{
				if(_ReceiptPeriodActive == null) {_ReceiptPeriodActive = CreateDescBool(_ID_ReceiptPeriodActive,_CL_ReceiptPeriodActive, "ReceiptPeriodActive" ); }
				return _ReceiptPeriodActive; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool RechargeEnabled
		{
			get
			{
				if(_RechargeEnabled == null) {_RechargeEnabled = CreateDescBool(_ID_RechargeEnabled,_CL_RechargeEnabled, "RechargeEnabled" ); }
				return _RechargeEnabled; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool RequireEnabledEmailAddresses
		{
			get
			{
				if(_RequireEnabledEmailAddresses == null) {_RequireEnabledEmailAddresses = CreateDescBool(_ID_RequireEnabledEmailAddresses,_CL_RequireEnabledEmailAddresses, "RequireEnabledEmailAddresses" ); }
				return _RequireEnabledEmailAddresses; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool SkipEmailBodyStyling
		{
			get
			{
				if(_SkipEmailBodyStyling == null) {_SkipEmailBodyStyling = CreateDescBool(_ID_SkipEmailBodyStyling,_CL_SkipEmailBodyStyling, "SkipEmailBodyStyling" ); }
				return _SkipEmailBodyStyling; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool SmtpDKIMSetup
		{
			get
			{
				if(_SmtpDKIMSetup == null) {_SmtpDKIMSetup = CreateDescBool(_ID_SmtpDKIMSetup,_CL_SmtpDKIMSetup, "SmtpDKIMSetup" ); }
				return _SmtpDKIMSetup; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool SmtpEnableSsl
		{
			get
			{
				if(_SmtpEnableSsl == null) {_SmtpEnableSsl = CreateDescBool(_ID_SmtpEnableSsl,_CL_SmtpEnableSsl, "SmtpEnableSsl" ); }
				return _SmtpEnableSsl; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool SmtpRequiresAuthentication
		{
			get
			{
				if(_SmtpRequiresAuthentication == null) {_SmtpRequiresAuthentication = CreateDescBool(_ID_SmtpRequiresAuthentication,_CL_SmtpRequiresAuthentication, "SmtpRequiresAuthentication" ); }
				return _SmtpRequiresAuthentication; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool SmtpSendOnBehalfOf
		{
			get
			{
				if(_SmtpSendOnBehalfOf == null) {_SmtpSendOnBehalfOf = CreateDescBool(_ID_SmtpSendOnBehalfOf,_CL_SmtpSendOnBehalfOf, "SmtpSendOnBehalfOf" ); }
				return _SmtpSendOnBehalfOf; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool SmtpSPFSetup
		{
			get
			{
				if(_SmtpSPFSetup == null) {_SmtpSPFSetup = CreateDescBool(_ID_SmtpSPFSetup,_CL_SmtpSPFSetup, "SmtpSPFSetup" ); }
				return _SmtpSPFSetup; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool SmtpUseServerSideEmail
		{
			get
			{
				if(_SmtpUseServerSideEmail == null) {_SmtpUseServerSideEmail = CreateDescBool(_ID_SmtpUseServerSideEmail,_CL_SmtpUseServerSideEmail, "SmtpUseServerSideEmail" ); }
				return _SmtpUseServerSideEmail; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool SmtpYahooFeedbackLoopSetup
		{
			get
			{
				if(_SmtpYahooFeedbackLoopSetup == null) {_SmtpYahooFeedbackLoopSetup = CreateDescBool(_ID_SmtpYahooFeedbackLoopSetup,_CL_SmtpYahooFeedbackLoopSetup, "SmtpYahooFeedbackLoopSetup" ); }
				return _SmtpYahooFeedbackLoopSetup; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool SuppressInactiveEmail
		{
			get
			{
				if(_SuppressInactiveEmail == null) {_SuppressInactiveEmail = CreateDescBool(_ID_SuppressInactiveEmail,_CL_SuppressInactiveEmail, "SuppressInactiveEmail" ); }
				return _SuppressInactiveEmail; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool UseNewFinancialLogic
		{
			get
			{
				if(_UseNewFinancialLogic == null) {_UseNewFinancialLogic = CreateDescBool(_ID_UseNewFinancialLogic,_CL_UseNewFinancialLogic, "UseNewFinancialLogic" ); }
				return _UseNewFinancialLogic; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool UseNewReceiptLogic
		{
			get
			{
				if(_UseNewReceiptLogic == null) {_UseNewReceiptLogic = CreateDescBool(_ID_UseNewReceiptLogic,_CL_UseNewReceiptLogic, "UseNewReceiptLogic" ); }
				return _UseNewReceiptLogic; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescBool UseQualifiedSqlNames
		{
			get
			{
				if(_UseQualifiedSqlNames == null) 
				{
					_UseQualifiedSqlNames = CreateDescBool(_ID_UseQualifiedSqlNames,_CL_UseQualifiedSqlNames, "UseQualifiedSqlNames" );
					_UseQualifiedSqlNames.EntityName = "UseQualifiedSQLNames"; 
				}
				return _UseQualifiedSqlNames; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime Date_Special_End
		{
			get
			{
				if(_Date_Special_End == null) 
				{
					_Date_Special_End = CreateDescDateTime(_ID_Date_Special_End,_CL_Date_Special_End, "Date_Special_End" );
					_Date_Special_End.EntityName = "DateSpecialEnd"; 
				}
				return _Date_Special_End; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime Date_Special_Start
		{
			get
			{
				if(_Date_Special_Start == null) 
				{
					_Date_Special_Start = CreateDescDateTime(_ID_Date_Special_Start,_CL_Date_Special_Start, "Date_Special_Start" );
					_Date_Special_Start.EntityName = "DateSpecialStart"; 
				}
				return _Date_Special_Start; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime DateOrganized
		{
			get
			{
				if(_DateOrganized == null) {_DateOrganized = CreateDescDateTime(_ID_DateOrganized,_CL_DateOrganized, "DateOrganized" ); }
				return _DateOrganized; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime ExpirationDate
		{
			get
			{
				if(_ExpirationDate == null) {_ExpirationDate = CreateDescDateTime(_ID_ExpirationDate,_CL_ExpirationDate, "ExpirationDate" ); }
				return _ExpirationDate; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime MiscDate2
		{
			get
			{
				if(_MiscDate2 == null) {_MiscDate2 = CreateDescDateTime(_ID_MiscDate2,_CL_MiscDate2, "MiscDate2" ); }
				return _MiscDate2; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime MiscDate3
		{
			get
			{
				if(_MiscDate3 == null) {_MiscDate3 = CreateDescDateTime(_ID_MiscDate3,_CL_MiscDate3, "MiscDate3" ); }
				return _MiscDate3; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime MiscDate4
		{
			get
			{
				if(_MiscDate4 == null) {_MiscDate4 = CreateDescDateTime(_ID_MiscDate4,_CL_MiscDate4, "MiscDate4" ); }
				return _MiscDate4; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime DisbursementPeriodBaseDate
		{
			get
			{
				if(_DisbursementPeriodBaseDate == null) {_DisbursementPeriodBaseDate = CreateDescDateTime(_ID_DisbursementPeriodBaseDate,_CL_DisbursementPeriodBaseDate, "DisbursementPeriodBaseDate" ); }
				return _DisbursementPeriodBaseDate; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime DisbursementPeriodLimitDate
		{
			get
			{
				if(_DisbursementPeriodLimitDate == null) {_DisbursementPeriodLimitDate = CreateDescDateTime(_ID_DisbursementPeriodLimitDate,_CL_DisbursementPeriodLimitDate, "DisbursementPeriodLimitDate" ); }
				return _DisbursementPeriodLimitDate; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime ReceiptPeriodBaseDate
		{
			get
			{
				if(_ReceiptPeriodBaseDate == null) {_ReceiptPeriodBaseDate = CreateDescDateTime(_ID_ReceiptPeriodBaseDate,_CL_ReceiptPeriodBaseDate, "ReceiptPeriodBaseDate" ); }
				return _ReceiptPeriodBaseDate; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDateTime ReceiptPeriodLimitDate
		{
			get
			{
				if(_ReceiptPeriodLimitDate == null) {_ReceiptPeriodLimitDate = CreateDescDateTime(_ID_ReceiptPeriodLimitDate,_CL_ReceiptPeriodLimitDate, "ReceiptPeriodLimitDate" ); }
				return _ReceiptPeriodLimitDate; 
			}
		}
		[ColumnDescriptor]public ExtCore_DescDecimal ContributionLimitIND
		{
			get
			{
				if(_ContributionLimitIND == null) 
				{
					_ContributionLimitIND = CreateDescDecimal(_ID_ContributionLimitIND,_CL_ContributionLimitIND, "ContributionLimitIND" );
					_ContributionLimitIND.EntityName = "INDContribLimit"; 
				}
				return _ContributionLimitIND; 
			}
		}
		#endregion
    }
    
}

/*  ClassED40CODESTART382715899

[VersionHeader]
	AssemblyName=FenmeDex
	DynGenMethod=ExtCoreTableDataClass
	SourcePath=Ext.TrailBlazer/Ext.FenmeDex/FenmeDex/Source/TrlCore_SqlTable/
	CDFileNameDef=FenmeDex_SqlTable_??_CLASS.CD.CS
	CSFileNameDef=FenmeDex_SqlTable_??_CLASS.CS
	TDFileNameDef=FenmeDex_SqlTable_??_CLASS.TD.CS
[EndVersionHeader]

	[PERMANENT_SECTION_1_DESCRIPTORS /]

[ClassEnd]

*/

//CL409_CDCODESTARTAECBEBBC1AEEJEBFFAZJEHJMFFCLCBBJAALH
//CL409_CDCODEENDAECBEBBC1AEEJEBFFAZJEHJMFFCLCBBJAALH

/*  ClassED40CODEEND382715899 */
