/*
 * Defines the voter table's string, boolean and date-time column descriptors as lazily built
 * properties. Each getter checks its backing field. On the first read it asks the base-class
 * factory (CreateDescString, CreateDescBool or CreateDescDateTime) for a descriptor built from the
 * matching _ID_ and _CL_ values and the column name, adjusts it, and caches it so later reads
 * return the same object. Stored columns carry ColumnDescriptor. Virtual columns carry
 * VirtualColumnDescriptor and each gets a derivation, either fixed text or a method. Some
 * descriptors also receive a display label from context.globalLabel, an entity name, a hidden flag
 * or a contribution security flag.
 */
using System.Data.Common;

using ExtCore_Data = ExtCore.ExtCore_Data;


using ExtCore_DataTable = ExtCore.ExtCore_DataTable;
using ExtCore_DataRow = ExtCore.ExtCore_DataRow;

using ExtCore_DescString = ExtCore.ExtCore_DescString;
using ExtCore_DescDateTime = ExtCore.ExtCore_DescDateTime;
using ExtCore_DescBool = ExtCore.ExtCore_DescBool;


using ExtCore_Delegate_GetDerivation = ExtCore.ExtCore_Delegate_GetDerivation;

using AutoUpdate = ExtCore.AutoUpdateAttribute;
using SqlTable = ExtCore.SqlTableAttribute;
using SqlTableVirtualColumns = ExtCore.SqlTableVirtualColumnsAttribute;
using SqlTableStoredColumns = ExtCore.SqlTableStoredColumnsAttribute;
using SqlTableRetiredColumns = ExtCore.SqlTableRetiredColumnsAttribute;
using ColumnDescriptor  = ExtCore.ColumnDescriptorAttribute;
using VirtualColumnDescriptor = ExtCore.VirtualColumnDescriptorAttribute;

namespace TrlCore
{
    public partial class TrlCore_SqlTable_Voter:TrlCore_SqlTable
    {
        /// <summary>
        /// The first read builds the descriptor from _ID_OccupationCode, _CL_OccupationCode and a
        /// literal name that repeats the property name, as every getter here does. Because the
        /// backing field keeps that object, any setting a caller applies to the returned descriptor
        /// stays with it for the life of this table instance.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString OccupationCode{get{if(_OccupationCode==null){_OccupationCode=base.CreateDescString(_ID_OccupationCode,_CL_OccupationCode,"OccupationCode",255,true );};return _OccupationCode;}}
        /// <summary>
        /// Party passes 4 where most string columns here pass 255, so whatever the factory does
        /// with that number differs for this column. The trailing true goes to the same
        /// five-argument overload that most string columns use.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString Party{get{if(_Party==null){_Party=base.CreateDescString(_ID_Party,_CL_Party,"Party",4,true );};return _Party;}}
        /// <summary>
        /// Note columns pass 64000 and no trailing bool, so they go through the factory overload
        /// without that flag. PartyNote, RoleNote, SupportNote and VolunteerNote all follow this
        /// pattern.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString PartyNote{get{if(_PartyNote==null){_PartyNote=base.CreateDescString(_ID_PartyNote,_CL_PartyNote,"PartyNote",64000);};return _PartyNote;}}
        [ColumnDescriptor]public ExtCore_DescString PartyReferenceId{get{if(_PartyReferenceId==null){_PartyReferenceId=base.CreateDescString(_ID_PartyReferenceId,_CL_PartyReferenceId,"PartyReferenceId",255);};return _PartyReferenceId;}}
        /// <summary>
        /// Each phone-number column passes an extra integer between 20 and true. These are
        /// PhoneAlt, PhoneAlt2, PhoneBus, PhoneBusDirect, PhoneBusFax, PhoneCell, PhoneFax and
        /// PhoneHome. That extra integer selects a factory overload with one more parameter than
        /// the extension columns use.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString PhoneAlt{get{if(_PhoneAlt==null){_PhoneAlt=base.CreateDescString(_ID_PhoneAlt,_CL_PhoneAlt,"PhoneAlt",20,43644,true );};return _PhoneAlt;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneAlt2{get{if(_PhoneAlt2==null){_PhoneAlt2=base.CreateDescString(_ID_PhoneAlt2,_CL_PhoneAlt2,"PhoneAlt2",20,43644,true );};return _PhoneAlt2;}}
        /// <summary>
        /// Each extension column pairs by name with a phone column but is built on its own with 255
        /// and true and no extra integer. Reading an extension never creates its phone descriptor,
        /// and reading a phone column never creates its extension.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString PhoneAlt2Ext{get{if(_PhoneAlt2Ext==null){_PhoneAlt2Ext=base.CreateDescString(_ID_PhoneAlt2Ext,_CL_PhoneAlt2Ext,"PhoneAlt2Ext",255,true );};return _PhoneAlt2Ext;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneAltExt{get{if(_PhoneAltExt==null){_PhoneAltExt=base.CreateDescString(_ID_PhoneAltExt,_CL_PhoneAltExt,"PhoneAltExt",255,true );};return _PhoneAltExt;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneBus{get{if(_PhoneBus==null){_PhoneBus=base.CreateDescString(_ID_PhoneBus,_CL_PhoneBus,"PhoneBus",20,43644,true );};return _PhoneBus;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneBusDirect{get{if(_PhoneBusDirect==null){_PhoneBusDirect=base.CreateDescString(_ID_PhoneBusDirect,_CL_PhoneBusDirect,"PhoneBusDirect",20,43644,true );};return _PhoneBusDirect;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneBusDirectExt{get{if(_PhoneBusDirectExt==null){_PhoneBusDirectExt=base.CreateDescString(_ID_PhoneBusDirectExt,_CL_PhoneBusDirectExt,"PhoneBusDirectExt",255,true );};return _PhoneBusDirectExt;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneBusExt{get{if(_PhoneBusExt==null){_PhoneBusExt=base.CreateDescString(_ID_PhoneBusExt,_CL_PhoneBusExt,"PhoneBusExt",255,true );};return _PhoneBusExt;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneBusFax{get{if(_PhoneBusFax==null){_PhoneBusFax=base.CreateDescString(_ID_PhoneBusFax,_CL_PhoneBusFax,"PhoneBusFax",20,43644,true );};return _PhoneBusFax;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneBusFaxExt{get{if(_PhoneBusFaxExt==null){_PhoneBusFaxExt=base.CreateDescString(_ID_PhoneBusFaxExt,_CL_PhoneBusFaxExt,"PhoneBusFaxExt",255,true );};return _PhoneBusFaxExt;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneCell{get{if(_PhoneCell==null){_PhoneCell=base.CreateDescString(_ID_PhoneCell,_CL_PhoneCell,"PhoneCell",20,43644,true );};return _PhoneCell;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneCellExt{get{if(_PhoneCellExt==null){_PhoneCellExt=base.CreateDescString(_ID_PhoneCellExt,_CL_PhoneCellExt,"PhoneCellExt",255,true );};return _PhoneCellExt;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneFax{get{if(_PhoneFax==null){_PhoneFax=base.CreateDescString(_ID_PhoneFax,_CL_PhoneFax,"PhoneFax",20,43644,true );};return _PhoneFax;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneFaxExt{get{if(_PhoneFaxExt==null){_PhoneFaxExt=base.CreateDescString(_ID_PhoneFaxExt,_CL_PhoneFaxExt,"PhoneFaxExt",255,true );};return _PhoneFaxExt;}}
        [ColumnDescriptor]public ExtCore_DescString PhoneHome{get{if(_PhoneHome==null){_PhoneHome=base.CreateDescString(_ID_PhoneHome,_CL_PhoneHome,"PhoneHome",20,43644,true );};return _PhoneHome;}}
        /// <summary>
        /// Unlike the other extension columns, PhoneHomeExt passes no trailing bool, so it goes
        /// through the shorter factory overload.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString PhoneHomeExt{get{if(_PhoneHomeExt==null){_PhoneHomeExt=base.CreateDescString(_ID_PhoneHomeExt,_CL_PhoneHomeExt,"PhoneHomeExt",255);};return _PhoneHomeExt;}}
        [ColumnDescriptor]public ExtCore_DescString PollAssistance{get{if(_PollAssistance==null){_PollAssistance=base.CreateDescString(_ID_PollAssistance,_CL_PollAssistance,"PollAssistance",255,true );};return _PollAssistance;}}
        [ColumnDescriptor]public ExtCore_DescString PriorLastName{get{if(_PriorLastName==null){_PriorLastName=base.CreateDescString(_ID_PriorLastName,_CL_PriorLastName,"PriorLastName",50,true );};return _PriorLastName;}}
        [ColumnDescriptor]public ExtCore_DescString Profile{get{if(_Profile==null){_Profile=base.CreateDescString(_ID_Profile,_CL_Profile,"Profile",255,true );};return _Profile;}}
        [ColumnDescriptor]public ExtCore_DescString RoleNote{get{if(_RoleNote==null){_RoleNote=base.CreateDescString(_ID_RoleNote,_CL_RoleNote,"RoleNote",64000);};return _RoleNote;}}
        /// <summary>
        /// Sex passes 1, the smallest number given to any string column in this part of the class.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString Sex{get{if(_Sex==null){_Sex=base.CreateDescString(_ID_Sex,_CL_Sex,"Sex",1,true );};return _Sex;}}
        [ColumnDescriptor]public ExtCore_DescString Spouse{get{if(_Spouse==null){_Spouse=base.CreateDescString(_ID_Spouse,_CL_Spouse,"Spouse",255,true );};return _Spouse;}}
        /// <summary>
        /// After creation, the display label is replaced from
        /// context.globalLabel.Voter_SocialSecurity when globalLabel is set. This step runs only
        /// inside the null check, so a globalLabel assigned after the first read of SSNumber never
        /// reaches this descriptor. When globalLabel is null, the descriptor keeps the DisplayLabel
        /// the factory gave it.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString SSNumber{get{if(_SSNumber==null){_SSNumber=base.CreateDescString(_ID_SSNumber,_CL_SSNumber,"SSNumber",20,true );;if(context.globalLabel!=null){_SSNumber.DisplayLabel=context.globalLabel.Voter_SocialSecurity.Label;};};return _SSNumber;}}
        [ColumnDescriptor]public ExtCore_DescString Suffix{get{if(_Suffix==null){_Suffix=base.CreateDescString(_ID_Suffix,_CL_Suffix,"Suffix",20,true );};return _Suffix;}}
        [ColumnDescriptor]public ExtCore_DescString SupportNote{get{if(_SupportNote==null){_SupportNote=base.CreateDescString(_ID_SupportNote,_CL_SupportNote,"SupportNote",64000);};return _SupportNote;}}
        [ColumnDescriptor]public ExtCore_DescString Title{get{if(_Title==null){_Title=base.CreateDescString(_ID_Title,_CL_Title,"Title",20,true );};return _Title;}}
        /// <summary>
        /// User001 through User012 share one pattern: 255 and true, then a display label from the
        /// numbered Voter_UserFieldNN entry of globalLabel. For example, User005 shows
        /// Voter_UserField05's label. The column name passed to the factory stays User005; only
        /// DisplayLabel changes.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString User001{get{if(_User001==null){_User001=base.CreateDescString(_ID_User001,_CL_User001,"User001",255,true );;if(context.globalLabel!=null){_User001.DisplayLabel=context.globalLabel.Voter_UserField01.Label;};};return _User001;}}
        [ColumnDescriptor]public ExtCore_DescString User002{get{if(_User002==null){_User002=base.CreateDescString(_ID_User002,_CL_User002,"User002",255,true );;if(context.globalLabel!=null){_User002.DisplayLabel=context.globalLabel.Voter_UserField02.Label;};};return _User002;}}
        [ColumnDescriptor]public ExtCore_DescString User003{get{if(_User003==null){_User003=base.CreateDescString(_ID_User003,_CL_User003,"User003",255,true );;if(context.globalLabel!=null){_User003.DisplayLabel=context.globalLabel.Voter_UserField03.Label;};};return _User003;}}
        [ColumnDescriptor]public ExtCore_DescString User004{get{if(_User004==null){_User004=base.CreateDescString(_ID_User004,_CL_User004,"User004",255,true );;if(context.globalLabel!=null){_User004.DisplayLabel=context.globalLabel.Voter_UserField04.Label;};};return _User004;}}
        [ColumnDescriptor]public ExtCore_DescString User005{get{if(_User005==null){_User005=base.CreateDescString(_ID_User005,_CL_User005,"User005",255,true );;if(context.globalLabel!=null){_User005.DisplayLabel=context.globalLabel.Voter_UserField05.Label;};};return _User005;}}
        [ColumnDescriptor]public ExtCore_DescString User006{get{if(_User006==null){_User006=base.CreateDescString(_ID_User006,_CL_User006,"User006",255,true );;if(context.globalLabel!=null){_User006.DisplayLabel=context.globalLabel.Voter_UserField06.Label;};};return _User006;}}
        [ColumnDescriptor]public ExtCore_DescString User007{get{if(_User007==null){_User007=base.CreateDescString(_ID_User007,_CL_User007,"User007",255,true );;if(context.globalLabel!=null){_User007.DisplayLabel=context.globalLabel.Voter_UserField07.Label;};};return _User007;}}
        [ColumnDescriptor]public ExtCore_DescString User008{get{if(_User008==null){_User008=base.CreateDescString(_ID_User008,_CL_User008,"User008",255,true );;if(context.globalLabel!=null){_User008.DisplayLabel=context.globalLabel.Voter_UserField08.Label;};};return _User008;}}
        [ColumnDescriptor]public ExtCore_DescString User009{get{if(_User009==null){_User009=base.CreateDescString(_ID_User009,_CL_User009,"User009",255,true );;if(context.globalLabel!=null){_User009.DisplayLabel=context.globalLabel.Voter_UserField09.Label;};};return _User009;}}
        [ColumnDescriptor]public ExtCore_DescString User010{get{if(_User010==null){_User010=base.CreateDescString(_ID_User010,_CL_User010,"User010",255,true );;if(context.globalLabel!=null){_User010.DisplayLabel=context.globalLabel.Voter_UserField10.Label;};};return _User010;}}
        [ColumnDescriptor]public ExtCore_DescString User011{get{if(_User011==null){_User011=base.CreateDescString(_ID_User011,_CL_User011,"User011",255,true );;if(context.globalLabel!=null){_User011.DisplayLabel=context.globalLabel.Voter_UserField11.Label;};};return _User011;}}
        [ColumnDescriptor]public ExtCore_DescString User012{get{if(_User012==null){_User012=base.CreateDescString(_ID_User012,_CL_User012,"User012",255,true );;if(context.globalLabel!=null){_User012.DisplayLabel=context.globalLabel.Voter_UserField12.Label;};};return _User012;}}
        [ColumnDescriptor]public ExtCore_DescString VolunteerNote{get{if(_VolunteerNote==null){_VolunteerNote=base.CreateDescString(_ID_VolunteerNote,_CL_VolunteerNote,"VolunteerNote",64000);};return _VolunteerNote;}}
        [ColumnDescriptor]public ExtCore_DescString VoteHistory{get{if(_VoteHistory==null){_VoteHistory=base.CreateDescString(_ID_VoteHistory,_CL_VoteHistory,"VoteHistory",8);};return _VoteHistory;}}
        /// <summary>
        /// After the standard build, VoterHistoryImport_VV sets EntityName to VoterHistoryImportVV.
        /// That literal drops the underscore, so the entity name differs from the column name
        /// passed to the factory.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString VoterHistoryImport_VV{get{if(_VoterHistoryImport_VV==null){_VoterHistoryImport_VV=base.CreateDescString(_ID_VoterHistoryImport_VV,_CL_VoterHistoryImport_VV,"VoterHistoryImport_VV",255);;_VoterHistoryImport_VV.EntityName="VoterHistoryImportVV";};return _VoterHistoryImport_VV;}}
        /// <summary>
        /// VoterNumber is the only column here that passes false as the trailing bool, where its
        /// neighbours pass true. Its display label comes from Voter_SecOfStVoter when globalLabel
        /// is set, under the same first-read timing as the other labelled columns.
        /// </summary>
        [ColumnDescriptor]public ExtCore_DescString VoterNumber{get{if(_VoterNumber==null){_VoterNumber=base.CreateDescString(_ID_VoterNumber,_CL_VoterNumber,"VoterNumber",55,false );;if(context.globalLabel!=null){_VoterNumber.DisplayLabel=context.globalLabel.Voter_SecOfStVoter.Label;};};return _VoterNumber;}}
        [ColumnDescriptor]public ExtCore_DescString VoterNumberCountyCode{get{if(_VoterNumberCountyCode==null){_VoterNumberCountyCode=base.CreateDescString(_ID_VoterNumberCountyCode,_CL_VoterNumberCountyCode,"VoterNumberCountyCode",255,true );};return _VoterNumberCountyCode;}}
        [ColumnDescriptor]public ExtCore_DescString WebSite{get{if(_WebSite==null){_WebSite=base.CreateDescString(_ID_WebSite,_CL_WebSite,"WebSite",255,true );};return _WebSite;}}
        /// <summary>
        /// AttendingEvent has no derivation method. Instead its Derivation is set to the fixed text
        /// 0 right after creation, so the descriptor carries the same literal derivation rather
        /// than one supplied by a method.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescBool AttendingEvent{get{if(_AttendingEvent==null){_AttendingEvent=base.CreateDescBool(_ID_AttendingEvent,_CL_AttendingEvent,"AttendingEvent" );;_AttendingEvent.Derivation="0";};return _AttendingEvent;}}
        /// <summary>
        /// HasVoted passes GetDerivation_HasVoted as a method group, so its derivation comes from
        /// that method rather than from text. Hidden is then set to true; the other derived bools
        /// here leave Hidden untouched.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescBool HasVoted{get{if(_HasVoted==null){_HasVoted=base.CreateDescBool(_ID_HasVoted,_CL_HasVoted,"HasVoted",GetDerivation_HasVoted  );;_HasVoted.Hidden=true;};return _HasVoted;}}
        /// <summary>
        /// IncludeFlag and LawnSign take derivation methods and change no settings after creation,
        /// so they keep the factory defaults.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescBool IncludeFlag{get{if(_IncludeFlag==null){_IncludeFlag=base.CreateDescBool(_ID_IncludeFlag,_CL_IncludeFlag,"IncludeFlag",GetDerivation_IncludeFlag  );};return _IncludeFlag;}}
        /// <summary>
        /// IsHouseholdMember1 and IsHouseholdMember2 get the derivation text (0) in parentheses,
        /// unlike the bare 0 used for AttendingEvent. Apart from ID, CL and name, the two are built
        /// by the same factory overload with the same follow-up step.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescBool IsHouseholdMember1{get{if(_IsHouseholdMember1==null){_IsHouseholdMember1=base.CreateDescBool(_ID_IsHouseholdMember1,_CL_IsHouseholdMember1,"IsHouseholdMember1" );;_IsHouseholdMember1.Derivation="(0)";};return _IsHouseholdMember1;}}
        [VirtualColumnDescriptor]public ExtCore_DescBool IsHouseholdMember2{get{if(_IsHouseholdMember2==null){_IsHouseholdMember2=base.CreateDescBool(_ID_IsHouseholdMember2,_CL_IsHouseholdMember2,"IsHouseholdMember2" );;_IsHouseholdMember2.Derivation="(0)";};return _IsHouseholdMember2;}}
        [VirtualColumnDescriptor]public ExtCore_DescBool LawnSign{get{if(_LawnSign==null){_LawnSign=base.CreateDescBool(_ID_LawnSign,_CL_LawnSign,"LawnSign",GetDerivation_LawnSign  );};return _LawnSign;}}
        /// <summary>
        /// Date-time virtual columns follow the same pattern through CreateDescDateTime.
        /// AdHocDateTime1 receives its derivation through the method passed here and sets nothing
        /// after creation.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescDateTime AdHocDateTime1{get{if(_AdHocDateTime1==null){_AdHocDateTime1=base.CreateDescDateTime(_ID_AdHocDateTime1,_CL_AdHocDateTime1,"AdHocDateTime1",GetDerivation_AdhocDateTime1 );};return _AdHocDateTime1;}}
        /// <summary>
        /// Contribution date columns set SecurityRequired_Contribution to true right after
        /// creation, before the descriptor is cached and returned. Because this happens first,
        /// every caller sees the flag from the first read onward.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescDateTime ContributionFirstDate{get{if(_ContributionFirstDate==null){_ContributionFirstDate=base.CreateDescDateTime(_ID_ContributionFirstDate,_CL_ContributionFirstDate,"ContributionFirstDate",GetDerivation_ContributionFirstDate  );;_ContributionFirstDate.SecurityRequired_Contribution=true;};return _ContributionFirstDate;}}
        /// <summary>
        /// ContributionFirstDateWithinDateRange uses GetDerivation_ContributionFirstWithinDates.
        /// That method name does not repeat the property name, so search by the method name when
        /// tracing where this column's value comes from.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescDateTime ContributionFirstDateWithinDateRange{get{if(_ContributionFirstDateWithinDateRange==null){_ContributionFirstDateWithinDateRange=base.CreateDescDateTime(_ID_ContributionFirstDateWithinDateRange,_CL_ContributionFirstDateWithinDateRange,"ContributionFirstDateWithinDateRange",GetDerivation_ContributionFirstWithinDates  );;_ContributionFirstDateWithinDateRange.SecurityRequired_Contribution=true;};return _ContributionFirstDateWithinDateRange;}}
        [VirtualColumnDescriptor]public ExtCore_DescDateTime ContributionLastDate{get{if(_ContributionLastDate==null){_ContributionLastDate=base.CreateDescDateTime(_ID_ContributionLastDate,_CL_ContributionLastDate,"ContributionLastDate",GetDerivation_ContributionLastDate  );;_ContributionLastDate.SecurityRequired_Contribution=true;};return _ContributionLastDate;}}
        [VirtualColumnDescriptor]public ExtCore_DescDateTime ContributionLastDateForeign{get{if(_ContributionLastDateForeign==null){_ContributionLastDateForeign=base.CreateDescDateTime(_ID_ContributionLastDateForeign,_CL_ContributionLastDateForeign,"ContributionLastDateForeign",GetDerivation_ContributionLastDateForeign  );;_ContributionLastDateForeign.SecurityRequired_Contribution=true;};return _ContributionLastDateForeign;}}
        /// <summary>
        /// ContributionMaxDate and ContributionMinDate each pass their own derivation method and
        /// carry the same contribution security flag as the first and last contribution date
        /// columns.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescDateTime ContributionMaxDate{get{if(_ContributionMaxDate==null){_ContributionMaxDate=base.CreateDescDateTime(_ID_ContributionMaxDate,_CL_ContributionMaxDate,"ContributionMaxDate",GetDerivation_ContributionMaxDate  );;_ContributionMaxDate.SecurityRequired_Contribution=true;};return _ContributionMaxDate;}}
        [VirtualColumnDescriptor]public ExtCore_DescDateTime ContributionMinDate{get{if(_ContributionMinDate==null){_ContributionMinDate=base.CreateDescDateTime(_ID_ContributionMinDate,_CL_ContributionMinDate,"ContributionMinDate",GetDerivation_ContributionMinDate  );;_ContributionMinDate.SecurityRequired_Contribution=true;};return _ContributionMinDate;}}
        /// <summary>
        /// The email, log and membership date columns, down through MembershipStartDate, set
        /// nothing after creation, so they keep the defaults CreateDescDateTime applies.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescDateTime EmailLastOpenedMessageDate{get{if(_EmailLastOpenedMessageDate==null){_EmailLastOpenedMessageDate=base.CreateDescDateTime(_ID_EmailLastOpenedMessageDate,_CL_EmailLastOpenedMessageDate,"EmailLastOpenedMessageDate",GetDerivation_EmailLastOpenDate  );};return _EmailLastOpenedMessageDate;}}
        [VirtualColumnDescriptor]public ExtCore_DescDateTime EmailLastSentMessageDate{get{if(_EmailLastSentMessageDate==null){_EmailLastSentMessageDate=base.CreateDescDateTime(_ID_EmailLastSentMessageDate,_CL_EmailLastSentMessageDate,"EmailLastSentMessageDate",GetDerivation_EmailLastSentDate  );};return _EmailLastSentMessageDate;}}
        [VirtualColumnDescriptor]public ExtCore_DescDateTime LogLastDate{get{if(_LogLastDate==null){_LogLastDate=base.CreateDescDateTime(_ID_LogLastDate,_CL_LogLastDate,"LogLastDate",GetDerivation_LogLastDate  );};return _LogLastDate;}}
        [VirtualColumnDescriptor]public ExtCore_DescDateTime MembershipExpirationDate{get{if(_MembershipExpirationDate==null){_MembershipExpirationDate=base.CreateDescDateTime(_ID_MembershipExpirationDate,_CL_MembershipExpirationDate,"MembershipExpirationDate",GetDerivation_MembershipExpirationDate  );};return _MembershipExpirationDate;}}
        [VirtualColumnDescriptor]public ExtCore_DescDateTime MembershipSinceDate{get{if(_MembershipSinceDate==null){_MembershipSinceDate=base.CreateDescDateTime(_ID_MembershipSinceDate,_CL_MembershipSinceDate,"MembershipSinceDate",GetDerivation_MembershipSinceDate  );};return _MembershipSinceDate;}}
        [VirtualColumnDescriptor]public ExtCore_DescDateTime MembershipStartDate{get{if(_MembershipStartDate==null){_MembershipStartDate=base.CreateDescDateTime(_ID_MembershipStartDate,_CL_MembershipStartDate,"MembershipStartDate",GetDerivation_MembershipStartDate  );};return _MembershipStartDate;}}
        /// <summary>
        /// MonContributionsDateOfMaxPmt takes its derivation from
        /// GetDer_MonetaryContributions_DateOfMaxPmt, one of the methods here with the shorter
        /// GetDer_ prefix. It sets nothing after creation.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescDateTime MonContributionsDateOfMaxPmt{get{if(_MonContributionsDateOfMaxPmt==null){_MonContributionsDateOfMaxPmt=base.CreateDescDateTime(_ID_MonContributionsDateOfMaxPmt,_CL_MonContributionsDateOfMaxPmt,"MonContributionsDateOfMaxPmt",GetDer_MonetaryContributions_DateOfMaxPmt  );};return _MonContributionsDateOfMaxPmt;}}
        /// <summary>
        /// MonContributionsFirstDate and MonContributionsLastDate take GetDer_ methods and, like
        /// the other contribution date columns, set SecurityRequired_Contribution before the
        /// descriptor is cached.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescDateTime MonContributionsFirstDate{get{if(_MonContributionsFirstDate==null){_MonContributionsFirstDate=base.CreateDescDateTime(_ID_MonContributionsFirstDate,_CL_MonContributionsFirstDate,"MonContributionsFirstDate",GetDer_MonetaryContributionsFirstDate  );;_MonContributionsFirstDate.SecurityRequired_Contribution=true;};return _MonContributionsFirstDate;}}
        /// <summary>
        /// Each getter is independent of the others, so the order of properties in the class has no
        /// effect on when any descriptor is built. A descriptor is built only when its own property
        /// is first read.
        /// </summary>
        [VirtualColumnDescriptor]public ExtCore_DescDateTime MonContributionsLastDate{get{if(_MonContributionsLastDate==null){_MonContributionsLastDate=base.CreateDescDateTime(_ID_MonContributionsLastDate,_CL_MonContributionsLastDate,"MonContributionsLastDate",GetDer_MonetaryContributionsLastDate  );;_MonContributionsLastDate.SecurityRequired_Contribution=true;};return _MonContributionsLastDate;}}
    }
}
