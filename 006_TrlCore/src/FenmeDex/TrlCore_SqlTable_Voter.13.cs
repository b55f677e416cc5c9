using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace TrlCore
{
    //
    //  TrlCore_SqlTable_Voter
    //
    public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
    {
        /// <summary>
        /// The four IncludeOther flags are plain public fields with no column identifier or column
        /// code, so they are settings carried on the table object rather than columns of the table.
        /// </summary>
        public bool          IncludeOther                 ;
        public bool          IncludeOther_Address         ;
        public bool          IncludeOther_Household       ;
        public bool          IncludeOther_Relation        ;
        /// <summary>
        /// Public working field with no column identifier or column code. Its contents are not set
        /// anywhere in this file.
        /// </summary>
        public ExtCore.ExtCore_GenericList_Tuple arrayCombine;
        /// <summary>
        /// Starts as null because this file has no initializer. Code that reads it must allow for a
        /// null list as well as an empty one.
        /// </summary>
        public List<TrlCore_ContributionElectionDescriptorSet> ContributionElectionDescriptorSets;

        /// <summary>
        /// The five walk-list descriptors carry the dynamic column attribute instead of the retired
        /// attribute. Their identifiers and codes are public constants declared just below, unlike
        /// the retired columns, which keep theirs private.
        /// </summary>
        [ExtCore.DynamicColumnDescriptorAttribute]   public ExtCore.ExtCore_DescInteger BoolForWalkList01;
        [ExtCore.DynamicColumnDescriptorAttribute]   public ExtCore.ExtCore_DescInteger BoolForWalkList02;
        [ExtCore.DynamicColumnDescriptorAttribute]   public ExtCore.ExtCore_DescInteger BoolForWalkList03;
        [ExtCore.DynamicColumnDescriptorAttribute]   public ExtCore.ExtCore_DescInteger BoolForWalkList04;
        [ExtCore.DynamicColumnDescriptorAttribute]   public ExtCore.ExtCore_DescInteger BoolForWalkList05;

        /// <summary>
        /// The walk-list identifiers run consecutively from 46347 to 46351, one for each descriptor
        /// in declaration order. Keep each identifier paired with the descriptor of the same
        /// number.
        /// </summary>
        public const int _ID_BoolForWalkList01                                                 =  46347;
        public const int _ID_BoolForWalkList02                                                 =  46348;
        public const int _ID_BoolForWalkList03                                                 =  46349;
        public const int _ID_BoolForWalkList04                                                 =  46350;
        public const int _ID_BoolForWalkList05                                                 =  46351;
        /// <summary>
        /// Every column code in this class is "CL" followed by the column identifier padded with
        /// zeros to six digits. For example, 46347 becomes "CL046347" and 5500 becomes "CL005500".
        /// A code that does not match its identifier refers to a different column.
        /// </summary>
        public const string _CL_BoolForWalkList01                                              =  "CL046347"; // 46347
        public const string _CL_BoolForWalkList02                                              =  "CL046348"; // 46348
        public const string _CL_BoolForWalkList03                                              =  "CL046349"; // 46349
        public const string _CL_BoolForWalkList04                                              =  "CL046350"; // 46350
        public const string _CL_BoolForWalkList05                                              =  "CL046351"; // 46351

        
        /// <summary>
        /// Public working field with no column identifier or column code. It is held alongside the
        /// descriptors, not declared as one of them.
        /// </summary>
        public ExtCore.ExtCore_SqlIndex sqlindexVoterNumber;
        /// <summary>
        /// CurrentEventId and HasVotedAttributeId are plain ints, so they read as 0 until they are
        /// assigned. Zero cannot be told apart from an identifier that was never set.
        /// </summary>
        public int                  CurrentEventId             ;
        public int                  HasVotedAttributeId        ;
        /// <summary>
        /// The string fields from here to strCtrTotalAdHoc1Where have no initializer, so they are
        /// null until assigned.
        /// </summary>
        public string               IncludeOther_ResultsTableName;
        /// <summary>
        /// Holds SQL text as a string. Whatever is stored here is used as text, and nothing in this
        /// file checks or escapes it.
        /// </summary>
        public string               RelationTypeSQL;
        /// <summary>
        /// Holds SQL text as a string, the same as RelationTypeSQL. This file has no code that
        /// builds or checks it.
        /// </summary>
        public string               strAdHocWhere;
        public string               strCtrTotalAdHoc1Where;

        /// <summary>
        /// The fields from here down to sqlvoterattributeassignmentNest hold references to other
        /// table objects of this schema. None is created in this file, so each one is null until
        /// something assigns it.
        /// </summary>
        public TrlCore_SqlTable_Organization sqlorg;

        /// <summary>
        /// Six separate Address table references are kept, so each role of an address can be joined
        /// on its own. The five address identifier columns further down (default display, mailing,
        /// main home, main work, registration) correspond to five of these roles.
        /// </summary>
        public TrlCore_SqlTable_Address sqladdress;
        public TrlCore_SqlTable_Address sqladdressDefaultDisplay;
        public TrlCore_SqlTable_Address sqladdressHome;
        public TrlCore_SqlTable_Address sqladdressMailing;
        public TrlCore_SqlTable_Address sqladdressRegistration;
        public TrlCore_SqlTable_Address sqladdressWork;

        public TrlCore_SqlTable_AriMaster        sqlarimaster       ;
        public TrlCore_SqlTable_Candidate         sqlcandidate        ;
        public TrlCore_SqlTable_Committee          sqlCommitteePrimary  ;

        /// <summary>
        /// Fields ending in "Calc" sit next to the calculated totals declared later. Fields ending
        /// in "Nest" are separate instances of the same tables. Keep the two kinds apart, because
        /// they are distinct objects, not aliases of one another.
        /// </summary>
        public TrlCore_SqlTable_Contribution     sqlcontributionCalc;
        public TrlCore_SqlTable_Document         sqldocument        ;
        public TrlCore_SqlTable_EmailMessage      sqlemailmessageCalc ;
        public TrlCore_SqlTable_Household         sqlhousehold        ;
        public TrlCore_SqlTable_Log sqllog;
        /// <summary>
        /// sqllog and sqllogCalc are two different fields of the same type. Assigning one does not
        /// set the other.
        /// </summary>
        public TrlCore_SqlTable_Log sqllogCalc;

        public TrlCore_SqlTable_PledgeHeader      sqlpledgeheaderCalc ;
        /// <summary>
        /// The pledge header is referenced twice, once as a Calc instance and once as a Nest
        /// instance. Each is a separate field.
        /// </summary>
        public TrlCore_SqlTable_PledgeHeader      sqlpledgeheaderNest ;
        public TrlCore_SqlTable_PledgeDetail      sqlpledgedetailCalc ;
        public TrlCore_SqlTable_PledgeContribution sqlpledgecontributionCalc;

        public TrlCore_SqlTable_StateOccupationType sqlstateoccupationtype ;
        
        public TrlCore_SqlTable_User              sqluser             ;
        /// <summary>
        /// These fields have the same type as this class, so one voter table object can point to
        /// other voter table objects. Code that walks these links needs to guard against a chain
        /// that leads back to its starting object.
        /// </summary>
        public TrlCore_SqlTable_Voter             sqlvoterHouseholdNest;
        /// <summary>
        /// A second self-typed reference, separate from the household one.
        /// </summary>
        public TrlCore_SqlTable_Voter             sqlvoterPrimaryContact;
        public TrlCore_SqlTable_VoterAddress      sqlvoteraddressChild ;
        public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignmentCalc;
        public TrlCore_SqlTable_VoterImage        sqlvoterimage;

        /// <summary>
        /// The marketing-notion link uses the Legacy_VoterNotion table type, which is a different
        /// type from the other voter tables referenced here.
        /// </summary>
        public TrlCore_SqlTable_Legacy_VoterNotion  sqlvotermarketingnotion;
        public TrlCore_SqlTable_VoterRelation     sqlvoterrelationCalc      ;
        /// <summary>
        /// Five VoterRelation references are kept side by side, one for each role named in the
        /// field. Each is a separate instance.
        /// </summary>
        public TrlCore_SqlTable_VoterRelation     sqlvoterrelationCampaignManager;
        public TrlCore_SqlTable_VoterRelation     sqlvoterrelationCandidate ;
        public TrlCore_SqlTable_VoterRelation     sqlvoterrelationPrimaryContact;
        public TrlCore_SqlTable_VoterRelation     sqlvoterrelationTreasurer ;

        /// <summary>
        /// Nested instances are kept separate from the Calc instances of the same table type, so
        /// one object can take part in both roles at once.
        /// </summary>
        public TrlCore_SqlTable_Contribution      sqlcontributionNest;
        public TrlCore_SqlTable_VoterLawnSign     sqlvoterlawnsignNest;
        public TrlCore_SqlTable_Log sqllogNest;
        public TrlCore_SqlTable_VoterAddress      sqlvoteraddressNest;
        public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignmentNest;

        /// <summary>
        /// Retired columns keep an attribute that repeats the column identifier and column code,
        /// together with private constants holding the same values. Both copies must hold the same
        /// number, because the attribute and the constants are separate values.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(46502, "CL046502")]                      private readonly ExtCore.ExtCore_DescBool      EmailReportedAsAbuse_NotActiveYet         ; private const int _ID_EmailReportedAsAbuse_NotActiveYet         = 46502; private const string _CL_EmailReportedAsAbuse_NotActiveYet         = "CL046502"; 
        /// <summary>
        /// The fields from here to the end of this block are private readonly and are never
        /// assigned in this file, so each stays null. They are kept only so their identifiers stay
        /// reserved. Do not reuse these numbers for new columns.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(9931, "CL009931")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowAccessBrowser                ; private const int _ID_Retired_AllowAccessBrowser                = 9931; private const string _CL_Retired_AllowAccessBrowser                = "CL009931"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5553, "CL005553")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowAccessPolling                ; private const int _ID_Retired_AllowAccessPolling                = 5553; private const string _CL_Retired_AllowAccessPolling                = "CL005553"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9970, "CL009970")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowAccessWindows                ; private const int _ID_Retired_AllowAccessWindows                = 9970; private const string _CL_Retired_AllowAccessWindows                = "CL009970"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9920, "CL009920")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowBroadcast                    ; private const int _ID_Retired_AllowBroadcast                    = 9920; private const string _CL_Retired_AllowBroadcast                    = "CL009920"; 
        /// <summary>
        /// Retired integer column. It is declared the same way as the retired flags, with a
        /// different descriptor type.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(44761, "CL044761")]                      private readonly ExtCore.ExtCore_DescInteger   Retired_AddressPreviousId                 ; private const int _ID_Retired_AddressPreviousId                 = 44761; private const string _CL_Retired_AddressPreviousId                 = "CL044761"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9929, "CL009929")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowCustomization_Ethnicity      ; private const int _ID_Retired_AllowCustomization_Ethnicity      = 9929; private const string _CL_Retired_AllowCustomization_Ethnicity      = "CL009929"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9919, "CL009919")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowCustomization_Group          ; private const int _ID_Retired_AllowCustomization_Group          = 9919; private const string _CL_Retired_AllowCustomization_Group          = "CL009919"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9921, "CL009921")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowCustomization_Issue          ; private const int _ID_Retired_AllowCustomization_Issue          = 9921; private const string _CL_Retired_AllowCustomization_Issue          = "CL009921"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9922, "CL009922")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowCustomization_Party          ; private const int _ID_Retired_AllowCustomization_Party          = 9922; private const string _CL_Retired_AllowCustomization_Party          = "CL009922"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9923, "CL009923")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowCustomization_Role           ; private const int _ID_Retired_AllowCustomization_Role           = 9923; private const string _CL_Retired_AllowCustomization_Role           = "CL009923"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9924, "CL009924")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowCustomization_Support        ; private const int _ID_Retired_AllowCustomization_Support        = 9924; private const string _CL_Retired_AllowCustomization_Support        = "CL009924"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9925, "CL009925")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowCustomization_Volunteer      ; private const int _ID_Retired_AllowCustomization_Volunteer      = 9925; private const string _CL_Retired_AllowCustomization_Volunteer      = "CL009925"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9926, "CL009926")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowExport                       ; private const int _ID_Retired_AllowExport                       = 9926; private const string _CL_Retired_AllowExport                       = "CL009926"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9918, "CL009918")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowImport                       ; private const int _ID_Retired_AllowImport                       = 9918; private const string _CL_Retired_AllowImport                       = "CL009918"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9927, "CL009927")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowMassUpdate                   ; private const int _ID_Retired_AllowMassUpdate                   = 9927; private const string _CL_Retired_AllowMassUpdate                   = "CL009927"; 
        /// <summary>
        /// The identifiers from 10164 to 10167 are shared across neighbouring retired columns. Look
        /// up each pairing on its own line rather than assuming they run in order.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(10165, "CL010165")]                      private readonly ExtCore.ExtCore_DescBool      Retired_AllowRead_Contribution            ; private const int _ID_Retired_AllowRead_Contribution            = 10165; private const string _CL_Retired_AllowRead_Contribution            = "CL010165"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9930, "CL009930")]                       private readonly ExtCore.ExtCore_DescBool      Retired_AllowRead_Financial               ; private const int _ID_Retired_AllowRead_Financial               = 9930; private const string _CL_Retired_AllowRead_Financial               = "CL009930"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10164, "CL010164")]                      private readonly ExtCore.ExtCore_DescBool      Retired_AllowRead_Security                ; private const int _ID_Retired_AllowRead_Security                = 10164; private const string _CL_Retired_AllowRead_Security                = "CL010164"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10167, "CL010167")]                      private readonly ExtCore.ExtCore_DescBool      Retired_AllowUpdate_Contribution          ; private const int _ID_Retired_AllowUpdate_Contribution          = 10167; private const string _CL_Retired_AllowUpdate_Contribution          = "CL010167"; 
        [ExtCore.RetiredColumnDescriptorAttribute(22102, "CL010166")]                      private readonly ExtCore.ExtCore_DescBool      Retired_AllowUpdate_Financial             ; private const int _ID_Retired_AllowUpdate_Financial             = 22102; private const string _CL_Retired_AllowUpdate_Financial             = "CL022102"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10166, "CL010166")]                      private readonly ExtCore.ExtCore_DescBool      Retired_AllowUpdate_Security              ; private const int _ID_Retired_AllowUpdate_Security              = 10166; private const string _CL_Retired_AllowUpdate_Security              = "CL010166"; 
        /// <summary>
        /// This column is grouped with the retired columns and follows the same pattern. Its
        /// identifier, 46503, comes right after 46502 on the first retired line.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(46503, "CL046503")]                      private readonly ExtCore.ExtCore_DescBool      AltEmailReportedAsAbuse_NotActive         ; private const int _ID_AltEmailReportedAsAbuse_NotActive         = 46503; private const string _CL_AltEmailReportedAsAbuse_NotActive         = "CL046503"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9885, "CL009885")]                       private readonly ExtCore.ExtCore_DescBool      Retired_SupporterFlag                     ; private const int _ID_Retired_SupporterFlag                     = 9885; private const string _CL_Retired_SupporterFlag                     = "CL009885"; 
        /// <summary>
        /// Retired string column. It is never assigned here, so no value is held in this object.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(9895, "CL009895")]                       private readonly ExtCore.ExtCore_DescString    Retired_LogonPassword                     ; private const int _ID_Retired_LogonPassword                     = 9895; private const string _CL_Retired_LogonPassword                     = "CL009895"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9894, "CL009894")]                       private readonly ExtCore.ExtCore_DescString    Retired_LogonUserId                       ; private const int _ID_Retired_LogonUserId                       = 9894; private const string _CL_Retired_LogonUserId                       = "CL009894"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11254, "CL011254")]                      private readonly ExtCore.ExtCore_DescString    Retired_Pop3x                             ; private const int _ID_Retired_Pop3x                             = 11254; private const string _CL_Retired_Pop3x                             = "CL011254"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11255, "CL011255")]                      private readonly ExtCore.ExtCore_DescString    Retired_Pop3y                             ; private const int _ID_Retired_Pop3y                             = 11255; private const string _CL_Retired_Pop3y                             = "CL011255"; 
        /// <summary>
        /// Retired string column, declared the same way and left null.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(11253, "CL011253")]                      private readonly ExtCore.ExtCore_DescString    Retired_SMTPUserPassword                  ; private const int _ID_Retired_SMTPUserPassword                  = 11253; private const string _CL_Retired_SMTPUserPassword                  = "CL011253"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5533, "CL005533")]                       private readonly ExtCore.ExtCore_DescString    Retired_VoterRegistrationYear             ; private const int _ID_Retired_VoterRegistrationYear             = 5533; private const string _CL_Retired_VoterRegistrationYear             = "CL005533"; 
        /// <summary>
        /// Retired integer columns begin here. They follow the same attribute and private-constant
        /// pattern as the flags.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(10148, "CL010148")]                      private readonly ExtCore.ExtCore_DescInteger   Retired_ContactTypeId                     ; private const int _ID_Retired_ContactTypeId                     = 10148; private const string _CL_Retired_ContactTypeId                     = "CL010148"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10168, "CL010168")]                      private readonly ExtCore.ExtCore_DescInteger   Retired_ContributionCount                 ; private const int _ID_Retired_ContributionCount                 = 10168; private const string _CL_Retired_ContributionCount                 = "CL010168"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10171, "CL010171")]                      private readonly ExtCore.ExtCore_DescInteger   Retired_LoadMaxRows                       ; private const int _ID_Retired_LoadMaxRows                       = 10171; private const string _CL_Retired_LoadMaxRows                       = "CL010171"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11240, "CL011240")]                      private readonly ExtCore.ExtCore_DescInteger   Retired_LoadPollThreshold                 ; private const int _ID_Retired_LoadPollThreshold                 = 11240; private const string _CL_Retired_LoadPollThreshold                 = "CL011240"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9933, "CL009933")]                       private readonly ExtCore.ExtCore_DescInteger   Retired_ManagerId                         ; private const int _ID_Retired_ManagerId                         = 9933; private const string _CL_Retired_ManagerId                         = "CL009933"; 
        /// <summary>
        /// 43329 and 11242 are separate retired identifiers, even though the names are close.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(43329, "CL043329")]                      private readonly ExtCore.ExtCore_DescInteger   Retired_PollId                            ; private const int _ID_Retired_PollId                            = 43329; private const string _CL_Retired_PollId                            = "CL043329"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11242, "CL011242")]                      private readonly ExtCore.ExtCore_DescInteger   Retired_PollIDOld                         ; private const int _ID_Retired_PollIDOld                         = 11242; private const string _CL_Retired_PollIDOld                         = "CL011242"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11243, "CL011243")]                      private readonly ExtCore.ExtCore_DescInteger   Retired_Pop3InboxId                       ; private const int _ID_Retired_Pop3InboxId                       = 11243; private const string _CL_Retired_Pop3InboxId                       = "CL011243"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10173, "CL010173")]                      private readonly ExtCore.ExtCore_DescInteger   Retired_SMTPPort                          ; private const int _ID_Retired_SMTPPort                          = 10173; private const string _CL_Retired_SMTPPort                          = "CL010173"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9938, "CL009938")]                       private readonly ExtCore.ExtCore_DescInteger   Retired_Source                            ; private const int _ID_Retired_Source                            = 9938; private const string _CL_Retired_Source                            = "CL009938"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9915, "CL009915")]                       private readonly ExtCore.ExtCore_DescInteger   Retired_StateOfMind                       ; private const int _ID_Retired_StateOfMind                       = 9915; private const string _CL_Retired_StateOfMind                       = "CL009915"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9945, "CL009945")]                       private readonly ExtCore.ExtCore_DescInteger   Retired_SupporterId                       ; private const int _ID_Retired_SupporterId                       = 9945; private const string _CL_Retired_SupporterId                       = "CL009945"; 
        /// <summary>
        /// Columns named Legacy_ are handled exactly like the Retired_ ones. Both kinds carry the
        /// same retired-column attribute.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(5524, "CL005524")]                       private readonly ExtCore.ExtCore_DescBool      Legacy_BypassAddressConform               ; private const int _ID_Legacy_BypassAddressConform               = 5524; private const string _CL_Legacy_BypassAddressConform               = "CL005524"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43582, "CL043582")]                      private readonly ExtCore.ExtCore_DescBool      Legacy_IsStreetOdd                        ; private const int _ID_Legacy_IsStreetOdd                        = 43582; private const string _CL_Legacy_IsStreetOdd                        = "CL043582"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43586, "CL043586")]                      private readonly ExtCore.ExtCore_DescInteger   Legacy_BlockNumber                        ; private const int _ID_Legacy_BlockNumber                        = 43586; private const string _CL_Legacy_BlockNumber                        = "CL043586"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10145, "CL010145")]                      private readonly ExtCore.ExtCore_DescInteger   Legacy_BusNationId                        ; private const int _ID_Legacy_BusNationId                        = 10145; private const string _CL_Legacy_BusNationId                        = "CL010145"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9879, "CL009879")]                       private readonly ExtCore.ExtCore_DescInteger   Legacy_NationId                           ; private const int _ID_Legacy_NationId                           = 9879; private const string _CL_Legacy_NationId                           = "CL009879"; 
        /// <summary>
        /// Carries the retired attribute even though the name has no Retired_ or Legacy_ prefix.
        /// The attribute, not the name, is what places it in this group.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(52917, "CL052917")]                      private readonly ExtCore.ExtCore_DescInteger   RootGalleryFolderId                       ; private const int _ID_RootGalleryFolderId                       = 52917; private const string _CL_RootGalleryFolderId                       = "CL052917"; 
        /// <summary>
        /// The Legacy_Bus address columns begin here. Their identifiers are not all consecutive
        /// (11245, 10141, 11247, 10142 and so on), so look each one up on its own line.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(11245, "CL011245")]                      private readonly ExtCore.ExtCore_DescString    Legacy_BusCD                              ; private const int _ID_Legacy_BusCD                              = 11245; private const string _CL_Legacy_BusCD                              = "CL011245"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10141, "CL010141")]                      private readonly ExtCore.ExtCore_DescString    Legacy_BusCity                            ; private const int _ID_Legacy_BusCity                            = 10141; private const string _CL_Legacy_BusCity                            = "CL010141"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11247, "CL011247")]                      private readonly ExtCore.ExtCore_DescString    Legacy_BusCounty                          ; private const int _ID_Legacy_BusCounty                          = 11247; private const string _CL_Legacy_BusCounty                          = "CL011247"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10142, "CL010142")]                      private readonly ExtCore.ExtCore_DescString    Legacy_BusState                           ; private const int _ID_Legacy_BusState                           = 10142; private const string _CL_Legacy_BusState                           = "CL010142"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10139, "CL010139")]                      private readonly ExtCore.ExtCore_DescString    Legacy_BusStreet                          ; private const int _ID_Legacy_BusStreet                          = 10139; private const string _CL_Legacy_BusStreet                          = "CL010139"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10140, "CL010140")]                      private readonly ExtCore.ExtCore_DescString    Legacy_BusStreet2                         ; private const int _ID_Legacy_BusStreet2                         = 10140; private const string _CL_Legacy_BusStreet2                         = "CL010140"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11250, "CL011250")]                      private readonly ExtCore.ExtCore_DescString    Legacy_BusStreet3                         ; private const int _ID_Legacy_BusStreet3                         = 11250; private const string _CL_Legacy_BusStreet3                         = "CL011250"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10143, "CL010143")]                      private readonly ExtCore.ExtCore_DescString    Legacy_BusZipCode                         ; private const int _ID_Legacy_BusZipCode                         = 10143; private const string _CL_Legacy_BusZipCode                         = "CL010143"; 
        /// <summary>
        /// Legacy home address parts begin here. They are string columns with identifiers mostly in
        /// the 5500 range.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(5542, "CL005542")]                       private readonly ExtCore.ExtCore_DescString    Legacy_CarrierRoute                       ; private const int _ID_Legacy_CarrierRoute                       = 5542; private const string _CL_Legacy_CarrierRoute                       = "CL005542"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5656, "CL005656")]                       private readonly ExtCore.ExtCore_DescString    Legacy_CD                                ; private const int _ID_Legacy_CD                                = 5656; private const string _CL_Legacy_CD                                = "CL005656"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5510, "CL005510")]                       private readonly ExtCore.ExtCore_DescString    Legacy_City                              ; private const int _ID_Legacy_City                              = 5510; private const string _CL_Legacy_City                              = "CL005510"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43669, "CL043669")]                      private readonly ExtCore.ExtCore_DescString    Legacy_CityCouncilDistrict                ; private const int _ID_Legacy_CityCouncilDistrict                = 43669; private const string _CL_Legacy_CityCouncilDistrict                = "CL043669"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43409, "CL043409")]                      private readonly ExtCore.ExtCore_DescString    Legacy_Commissioner_PoliceJuryDistr       ; private const int _ID_Legacy_Commissioner_PoliceJuryDistr       = 43409; private const string _CL_Legacy_Commissioner_PoliceJuryDistr       = "CL043409"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5526, "CL005526")]                       private readonly ExtCore.ExtCore_DescString    Legacy_County                            ; private const int _ID_Legacy_County                            = 5526; private const string _CL_Legacy_County                            = "CL005526"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43412, "CL043412")]                      private readonly ExtCore.ExtCore_DescString    Legacy_DeliveryPoint                      ; private const int _ID_Legacy_DeliveryPoint                      = 43412; private const string _CL_Legacy_DeliveryPoint                      = "CL043412"; 
        [ExtCore.RetiredColumnDescriptorAttribute(42690, "CL042690")]                      private readonly ExtCore.ExtCore_DescString    Legacy_FIPS                              ; private const int _ID_Legacy_FIPS                              = 42690; private const string _CL_Legacy_FIPS                              = "CL042690"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43408, "CL043408")]                      private readonly ExtCore.ExtCore_DescString    Legacy_HospitalDistrict                   ; private const int _ID_Legacy_HospitalDistrict                   = 43408; private const string _CL_Legacy_HospitalDistrict                   = "CL043408"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43670, "CL043670")]                      private readonly ExtCore.ExtCore_DescString    Legacy_Judicial_AppealsCourtDistr         ; private const int _ID_Legacy_Judicial_AppealsCourtDistr         = 43670; private const string _CL_Legacy_Judicial_AppealsCourtDistr         = "CL043670"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43407, "CL043407")]                      private readonly ExtCore.ExtCore_DescString    Legacy_Judicial_DistrictCourtDistr        ; private const int _ID_Legacy_Judicial_DistrictCourtDistr        = 43407; private const string _CL_Legacy_Judicial_DistrictCourtDistr        = "CL043407"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43671, "CL043671")]                      private readonly ExtCore.ExtCore_DescString    Legacy_Judicial_JusticeofPeaceDistr       ; private const int _ID_Legacy_Judicial_JusticeofPeaceDistr       = 43671; private const string _CL_Legacy_Judicial_JusticeofPeaceDistr       = "CL043671"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43672, "CL043672")]                      private readonly ExtCore.ExtCore_DescString    Legacy_Judicial_SupremeCourtDistr         ; private const int _ID_Legacy_Judicial_SupremeCourtDistr         = 43672; private const string _CL_Legacy_Judicial_SupremeCourtDistr         = "CL043672"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5657, "CL005657")]                       private readonly ExtCore.ExtCore_DescString    Legacy_LD                                ; private const int _ID_Legacy_LD                                = 5657; private const string _CL_Legacy_LD                                = "CL005657"; 
        /// <summary>
        /// Legacy mailing-address columns begin here. Their identifiers are spread across 11246,
        /// the 42683 to 42690 range and the 43847 to 43854 range.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(43848, "CL043848")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailCarrierRoute                   ; private const int _ID_Legacy_MailCarrierRoute                   = 43848; private const string _CL_Legacy_MailCarrierRoute                   = "CL043848"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11246, "CL011246")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailCD                            ; private const int _ID_Legacy_MailCD                            = 11246; private const string _CL_Legacy_MailCD                            = "CL011246"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43849, "CL043849")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailCity                           ; private const int _ID_Legacy_MailCity                           = 43849; private const string _CL_Legacy_MailCity                           = "CL043849"; 
        [ExtCore.RetiredColumnDescriptorAttribute(42688, "CL005538")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailCOA                           ; private const int _ID_Legacy_MailCOA                           = 42688; private const string _CL_Legacy_MailCOA                           = "CL042688"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5538, "CL005538")]                       private readonly ExtCore.ExtCore_DescString    Legacy_MailCounty                        ; private const int _ID_Legacy_MailCounty                        = 5538; private const string _CL_Legacy_MailCounty                        = "CL005538"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43850, "CL043850")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailDeliveryPoint                  ; private const int _ID_Legacy_MailDeliveryPoint                  = 43850; private const string _CL_Legacy_MailDeliveryPoint                  = "CL043850"; 
        [ExtCore.RetiredColumnDescriptorAttribute(42686, "CL042686")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailDSF                           ; private const int _ID_Legacy_MailDSF                           = 42686; private const string _CL_Legacy_MailDSF                           = "CL042686"; 
        [ExtCore.RetiredColumnDescriptorAttribute(42685, "CL042685")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailLOO                           ; private const int _ID_Legacy_MailLOO                           = 42685; private const string _CL_Legacy_MailLOO                           = "CL042685"; 
        [ExtCore.RetiredColumnDescriptorAttribute(42684, "CL042684")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailLOT                           ; private const int _ID_Legacy_MailLOT                           = 42684; private const string _CL_Legacy_MailLOT                           = "CL042684"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43273, "CL043273")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailNation                        ; private const int _ID_Legacy_MailNation                        = 43273; private const string _CL_Legacy_MailNation                        = "CL043273"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43851, "CL043851")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailState                         ; private const int _ID_Legacy_MailState                         = 43851; private const string _CL_Legacy_MailState                         = "CL043851"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43847, "CL043847")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailStreet                        ; private const int _ID_Legacy_MailStreet                        = 43847; private const string _CL_Legacy_MailStreet                        = "CL043847"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43852, "CL043852")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailStreet2                       ; private const int _ID_Legacy_MailStreet2                       = 43852; private const string _CL_Legacy_MailStreet2                       = "CL043852"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43853, "CL043853")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailStreet3                       ; private const int _ID_Legacy_MailStreet3                       = 43853; private const string _CL_Legacy_MailStreet3                       = "CL043853"; 
        [ExtCore.RetiredColumnDescriptorAttribute(9939, "CL009939")]                       private readonly ExtCore.ExtCore_DescString    Legacy_MailTag                           ; private const int _ID_Legacy_MailTag                           = 9939; private const string _CL_Legacy_MailTag                           = "CL009939"; 
        [ExtCore.RetiredColumnDescriptorAttribute(42683, "CL042683")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailZip4                          ; private const int _ID_Legacy_MailZip4                          = 42683; private const string _CL_Legacy_MailZip4                          = "CL042683"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43854, "CL043854")]                      private readonly ExtCore.ExtCore_DescString    Legacy_MailZipCode                       ; private const int _ID_Legacy_MailZipCode                       = 43854; private const string _CL_Legacy_MailZipCode                       = "CL043854"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43414, "CL043414")]                      private readonly ExtCore.ExtCore_DescString    Legacy_McdName                           ; private const int _ID_Legacy_McdName                           = 43414; private const string _CL_Legacy_McdName                           = "CL043414"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43673, "CL043673")]                      private readonly ExtCore.ExtCore_DescString    Legacy_NationCode                        ; private const int _ID_Legacy_NationCode                        = 43673; private const string _CL_Legacy_NationCode                        = "CL043673"; 
        /// <summary>
        /// The Legacy_Old address columns use the identifiers 43280 to 43286, except 43284, which
        /// belongs to the stored AffidavitNumber column.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(43280, "CL043280")]                      private readonly ExtCore.ExtCore_DescString    Legacy_OldCity                           ; private const int _ID_Legacy_OldCity                           = 43280; private const string _CL_Legacy_OldCity                           = "CL043280"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43286, "CL043286")]                      private readonly ExtCore.ExtCore_DescString    Legacy_OldState                          ; private const int _ID_Legacy_OldState                          = 43286; private const string _CL_Legacy_OldState                          = "CL043286"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43281, "CL043281")]                      private readonly ExtCore.ExtCore_DescString    Legacy_OldStreet                         ; private const int _ID_Legacy_OldStreet                         = 43281; private const string _CL_Legacy_OldStreet                         = "CL043281"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43282, "CL043282")]                      private readonly ExtCore.ExtCore_DescString    Legacy_OldStreet2                        ; private const int _ID_Legacy_OldStreet2                        = 43282; private const string _CL_Legacy_OldStreet2                        = "CL043282"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43283, "CL043283")]                      private readonly ExtCore.ExtCore_DescString    Legacy_OldStreet3                        ; private const int _ID_Legacy_OldStreet3                        = 43283; private const string _CL_Legacy_OldStreet3                        = "CL043283"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43285, "CL043285")]                      private readonly ExtCore.ExtCore_DescString    Legacy_OldZipCode                        ; private const int _ID_Legacy_OldZipCode                        = 43285; private const string _CL_Legacy_OldZipCode                        = "CL043285"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43406, "CL043406")]                      private readonly ExtCore.ExtCore_DescString    Legacy_ParkDistrict                       ; private const int _ID_Legacy_ParkDistrict                       = 43406; private const string _CL_Legacy_ParkDistrict                       = "CL043406"; 
        /// <summary>
        /// Precinct code and precinct name have unrelated identifiers, 9883 and 10022.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(9883, "CL009883")]                       private readonly ExtCore.ExtCore_DescString    Legacy_PrecinctCode                      ; private const int _ID_Legacy_PrecinctCode                      = 9883; private const string _CL_Legacy_PrecinctCode                      = "CL009883"; 
        [ExtCore.RetiredColumnDescriptorAttribute(10022, "CL010022")]                      private readonly ExtCore.ExtCore_DescString    Legacy_PrecinctName                      ; private const int _ID_Legacy_PrecinctName                      = 10022; private const string _CL_Legacy_PrecinctName                      = "CL010022"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43677, "CL043677")]                      private readonly ExtCore.ExtCore_DescString    Legacy_PublicServiceComm                 ; private const int _ID_Legacy_PublicServiceComm                 = 43677; private const string _CL_Legacy_PublicServiceComm                 = "CL043677"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43403, "CL043403")]                      private readonly ExtCore.ExtCore_DescString    Legacy_SchoolDistrict                     ; private const int _ID_Legacy_SchoolDistrict                     = 43403; private const string _CL_Legacy_SchoolDistrict                     = "CL043403"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43404, "CL043404")]                      private readonly ExtCore.ExtCore_DescString    Legacy_SchoolSub_BoardDistrict            ; private const int _ID_Legacy_SchoolSub_BoardDistrict            = 43404; private const string _CL_Legacy_SchoolSub_BoardDistrict            = "CL043404"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11256, "CL011256")]                      private readonly ExtCore.ExtCore_DescString    Legacy_SD                                ; private const int _ID_Legacy_SD                                = 11256; private const string _CL_Legacy_SD                                = "CL011256"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43405, "CL043405")]                      private readonly ExtCore.ExtCore_DescString    Legacy_SoilWaterDistrict                  ; private const int _ID_Legacy_SoilWaterDistrict                  = 43405; private const string _CL_Legacy_SoilWaterDistrict                  = "CL043405"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5511, "CL005511")]                       private readonly ExtCore.ExtCore_DescString    Legacy_State                             ; private const int _ID_Legacy_State                             = 5511; private const string _CL_Legacy_State                             = "CL005511"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43678, "CL043678")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StateBoard_BESE                   ; private const int _ID_Legacy_StateBoard_BESE                   = 43678; private const string _CL_Legacy_StateBoard_BESE                   = "CL043678"; 
        [ExtCore.RetiredColumnDescriptorAttribute(43413, "CL043413")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StateMcdCode                      ; private const int _ID_Legacy_StateMcdCode                      = 43413; private const string _CL_Legacy_StateMcdCode                      = "CL043413"; 
        /// <summary>
        /// The Legacy_StoredMail columns use 42687, 42689 and the consecutive run 21056 to 21061.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(42689, "CL042689")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StoredMailCarrierRoute             ; private const int _ID_Legacy_StoredMailCarrierRoute             = 42689; private const string _CL_Legacy_StoredMailCarrierRoute             = "CL042689"; 
        [ExtCore.RetiredColumnDescriptorAttribute(21056, "CL021056")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StoredMailCity                     ; private const int _ID_Legacy_StoredMailCity                     = 21056; private const string _CL_Legacy_StoredMailCity                     = "CL021056"; 
        [ExtCore.RetiredColumnDescriptorAttribute(42687, "CL042687")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StoredMailDeliveryPoint            ; private const int _ID_Legacy_StoredMailDeliveryPoint            = 42687; private const string _CL_Legacy_StoredMailDeliveryPoint            = "CL042687"; 
        [ExtCore.RetiredColumnDescriptorAttribute(21057, "CL021057")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StoredMailState                   ; private const int _ID_Legacy_StoredMailState                   = 21057; private const string _CL_Legacy_StoredMailState                   = "CL021057"; 
        [ExtCore.RetiredColumnDescriptorAttribute(21058, "CL021058")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StoredMailStreet                  ; private const int _ID_Legacy_StoredMailStreet                  = 21058; private const string _CL_Legacy_StoredMailStreet                  = "CL021058"; 
        [ExtCore.RetiredColumnDescriptorAttribute(21059, "CL021059")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StoredMailStreet2                 ; private const int _ID_Legacy_StoredMailStreet2                 = 21059; private const string _CL_Legacy_StoredMailStreet2                 = "CL021059"; 
        [ExtCore.RetiredColumnDescriptorAttribute(21060, "CL021060")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StoredMailStreet3                 ; private const int _ID_Legacy_StoredMailStreet3                 = 21060; private const string _CL_Legacy_StoredMailStreet3                 = "CL021060"; 
        [ExtCore.RetiredColumnDescriptorAttribute(21061, "CL021061")]                      private readonly ExtCore.ExtCore_DescString    Legacy_StoredMailZipCode                 ; private const int _ID_Legacy_StoredMailZipCode                 = 21061; private const string _CL_Legacy_StoredMailZipCode                 = "CL021061"; 
        /// <summary>
        /// Street parts mostly use the 5500 range. Street3 is the exception at 11252.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(5508, "CL005508")]                       private readonly ExtCore.ExtCore_DescString    Legacy_Street                            ; private const int _ID_Legacy_Street                            = 5508; private const string _CL_Legacy_Street                            = "CL005508"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5509, "CL005509")]                       private readonly ExtCore.ExtCore_DescString    Legacy_Street2                           ; private const int _ID_Legacy_Street2                           = 5509; private const string _CL_Legacy_Street2                           = "CL005509"; 
        [ExtCore.RetiredColumnDescriptorAttribute(11252, "CL011252")]                      private readonly ExtCore.ExtCore_DescString    Legacy_Street3                           ; private const int _ID_Legacy_Street3                           = 11252; private const string _CL_Legacy_Street3                           = "CL011252"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5540, "CL005540")]                       private readonly ExtCore.ExtCore_DescString    Legacy_StreetFraction                    ; private const int _ID_Legacy_StreetFraction                    = 5540; private const string _CL_Legacy_StreetFraction                    = "CL005540"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5541, "CL005541")]                       private readonly ExtCore.ExtCore_DescString    Legacy_StreetName                        ; private const int _ID_Legacy_StreetName                        = 5541; private const string _CL_Legacy_StreetName                        = "CL005541"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5539, "CL005539")]                       private readonly ExtCore.ExtCore_DescString    Legacy_StreetNumber                      ; private const int _ID_Legacy_StreetNumber                      = 5539; private const string _CL_Legacy_StreetNumber                      = "CL005539"; 
        /// <summary>
        /// The legacy voter location columns use 5530 to 5534. 5533 is taken by
        /// Retired_VoterRegistrationYear.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(5531, "CL005531")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoterCounty                       ; private const int _ID_Legacy_VoterCounty                       = 5531; private const string _CL_Legacy_VoterCounty                       = "CL005531"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5532, "CL005532")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoterDistrict                     ; private const int _ID_Legacy_VoterDistrict                     = 5532; private const string _CL_Legacy_VoterDistrict                     = "CL005532"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5530, "CL005530")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoterState                        ; private const int _ID_Legacy_VoterState                        = 5530; private const string _CL_Legacy_VoterState                        = "CL005530"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5534, "CL005534")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoterWardCode                     ; private const int _ID_Legacy_VoterWardCode                     = 5534; private const string _CL_Legacy_VoterWardCode                     = "CL005534"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5512, "CL005512")]                       private readonly ExtCore.ExtCore_DescString    Legacy_ZipCode                           ; private const int _ID_Legacy_ZipCode                           = 5512; private const string _CL_Legacy_ZipCode                           = "CL005512"; 
        /// <summary>
        /// Vote-history slots 3 to 8 use 5546 to 5551 in order. 5543 is used by the stored
        /// VoteHistory column, and 5544 and 5545 by User011 and User012.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(5546, "CL005546")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoteHistory3                      ; private const int _ID_Legacy_VoteHistory3                      = 5546; private const string _CL_Legacy_VoteHistory3                      = "CL005546"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5547, "CL005547")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoteHistory4                      ; private const int _ID_Legacy_VoteHistory4                      = 5547; private const string _CL_Legacy_VoteHistory4                      = "CL005547"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5548, "CL005548")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoteHistory5                      ; private const int _ID_Legacy_VoteHistory5                      = 5548; private const string _CL_Legacy_VoteHistory5                      = "CL005548"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5549, "CL005549")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoteHistory6                      ; private const int _ID_Legacy_VoteHistory6                      = 5549; private const string _CL_Legacy_VoteHistory6                      = "CL005549"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5550, "CL005550")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoteHistory7                      ; private const int _ID_Legacy_VoteHistory7                      = 5550; private const string _CL_Legacy_VoteHistory7                      = "CL005550"; 
        [ExtCore.RetiredColumnDescriptorAttribute(5551, "CL005551")]                       private readonly ExtCore.ExtCore_DescString    Legacy_VoteHistory8                      ; private const int _ID_Legacy_VoteHistory8                      = 5551; private const string _CL_Legacy_VoteHistory8                      = "CL005551"; 
        
        /// <summary>
        /// Stored columns begin here. Each one is a protected descriptor with a matching public
        /// _ID_ constant and _CL_ constant further down, matched by name rather than by position.
        /// </summary>
        protected ExtCore.ExtCore_DescBool             _AltEmailAwaitingOptInConfirmation            ; 
        protected ExtCore.ExtCore_DescBool             _AltEmailBounced                              ; 
        protected ExtCore.ExtCore_DescBool             _AltEmailEnabled                              ; 
        protected ExtCore.ExtCore_DescBool             _AltEmailImportedAwaitingOptInConf            ; 
        protected ExtCore.ExtCore_DescBool             _AltEmailImportedDoNotMail                    ; 
        protected ExtCore.ExtCore_DescBool             _AltEmailListFlag                             ; 
        protected ExtCore.ExtCore_DescBool             _AltEmailUnsubscribed                         ; 
        protected ExtCore.ExtCore_DescBool             _ConduitFlag                                  ; 
        protected ExtCore.ExtCore_DescBool             _EmailAwaitingOptInConfirmation               ; 
        protected ExtCore.ExtCore_DescBool             _EmailBounced                                 ; 
        protected ExtCore.ExtCore_DescBool             _EmailBypassOpenFilter                        ; 
        protected ExtCore.ExtCore_DescBool             _EmailEnabled                                 ; 
        protected ExtCore.ExtCore_DescBool             _EmailImportedAwaitingOptInConf               ; 
        protected ExtCore.ExtCore_DescBool             _EmailImportedDoNotMail                       ; 
        protected ExtCore.ExtCore_DescBool             _EmailListFlag                                ; 
        /// <summary>
        /// This is the stored abuse flag, with identifier 9917. The retired
        /// EmailReportedAsAbuse_NotActiveYet column uses a different identifier, 46502.
        /// </summary>
        protected ExtCore.ExtCore_DescBool             _EmailReportedAsAbuse                         ; 
        protected ExtCore.ExtCore_DescBool             _EmailUnsubscribed                            ; 
        /// <summary>
        /// This stored column has a Legacy_ prefix but is declared as a protected descriptor with
        /// public constants. Only the retired block marks a column as retired.
        /// </summary>
        protected ExtCore.ExtCore_DescBool             _Legacy_Household_HeadOfHousehold             ; 
        protected ExtCore.ExtCore_DescBool             _LobbyistFlag                                 ; 
        protected ExtCore.ExtCore_DescBool             _MiscBool3                                    ; 
        protected ExtCore.ExtCore_DescBool             _MiscBool4                                    ; 
        protected ExtCore.ExtCore_DescBool             _MiscBool5                                    ; 
        protected ExtCore.ExtCore_DescBool             _MiscBool6                                    ; 
        protected ExtCore.ExtCore_DescBool             _MiscBool7                                    ; 
        protected ExtCore.ExtCore_DescBool             _MiscBool8                                    ; 
        protected ExtCore.ExtCore_DescBool             _SmsBouncedFlag                               ; 
        protected ExtCore.ExtCore_DescBool             _SmsListFlag                                  ; 
        protected ExtCore.ExtCore_DescBool             _SmsUnsubscribedFlag                          ; 
        /// <summary>
        /// Date descriptors. Columns such as DeleteDate are ordinary stored columns here, and
        /// nothing in this file treats them specially.
        /// </summary>
        protected ExtCore.ExtCore_DescDateTime         _BirthDate                                    ; 
        protected ExtCore.ExtCore_DescDateTime         _CreateDate                                   ; 
        protected ExtCore.ExtCore_DescDateTime         _DeleteDate                                   ; 
        protected ExtCore.ExtCore_DescDateTime         _EffectiveAddressDate                         ; 
        protected ExtCore.ExtCore_DescDateTime         _ImportDate                                   ; 
        protected ExtCore.ExtCore_DescDateTime         _LastNCOAProcessDate                          ; 
        protected ExtCore.ExtCore_DescDateTime         _RegistrationDate                             ; 
        protected ExtCore.ExtCore_DescDateTime         _RegistrationLastChangedDate                  ; 
        protected ExtCore.ExtCore_DescDateTime         _UpdateDate                                   ; 
        protected ExtCore.ExtCore_DescDateTime         _UserDate1                                    ; 
        protected ExtCore.ExtCore_DescDateTime         _UserDate2                                    ; 
        protected ExtCore.ExtCore_DescDateTime         _UserDate3                                    ; 
        /// <summary>
        /// UserDecimal01 to 04 do not have identifiers in numeric order: 01 is 10163, 02 and 03 are
        /// 10923 and 10924, and 04 is 10162.
        /// </summary>
        protected ExtCore.ExtCore_DescDecimal          _UserDecimal01                                ; 
        protected ExtCore.ExtCore_DescDecimal          _UserDecimal02                                ; 
        protected ExtCore.ExtCore_DescDecimal          _UserDecimal03                                ; 
        protected ExtCore.ExtCore_DescDecimal          _UserDecimal04                                ; 
        /// <summary>
        /// The five address identifier columns hold the links used with the Address table
        /// references above. Their identifiers run from 44756 to 44760.
        /// </summary>
        protected ExtCore.ExtCore_DescInteger          _AddressDefaultDisplayId                      ; 
        protected ExtCore.ExtCore_DescInteger          _AddressMailingId                             ; 
        protected ExtCore.ExtCore_DescInteger          _AddressMainHomeId                            ; 
        protected ExtCore.ExtCore_DescInteger          _AddressMainWorkId                            ; 
        protected ExtCore.ExtCore_DescInteger          _AddressRegistrationId                        ; 
        protected ExtCore.ExtCore_DescInteger          _BirthYear                                    ; 
        protected ExtCore.ExtCore_DescInteger          _CandidateXid                                 ; 
        protected ExtCore.ExtCore_DescInteger          _ContactId                                    ; 
        protected ExtCore.ExtCore_DescInteger          _ContributorTypeId                            ; 
        protected ExtCore.ExtCore_DescInteger          _CorporationTypeId                            ; 
        protected ExtCore.ExtCore_DescInteger          _CreateContactId                              ; 
        protected ExtCore.ExtCore_DescInteger          _CreditCardId                                 ; 
        protected ExtCore.ExtCore_DescInteger          _DefaultDisplayAddressType                    ; 
        protected ExtCore.ExtCore_DescInteger          _DocumentId                                   ; 
        protected ExtCore.ExtCore_DescInteger          _FamilyId                                     ; 
        protected ExtCore.ExtCore_DescInteger          _FamilySize                                   ; 
        protected ExtCore.ExtCore_DescInteger          _HouseholdId                                  ; 
        protected ExtCore.ExtCore_DescInteger          _IfCAandCmmtWhoIsTreasurer_ContactId          ; 
        protected ExtCore.ExtCore_DescInteger          _ImportReferenceKey                           ; 
        /// <summary>
        /// The MiscByte columns use integer descriptors. No byte range is enforced in this file.
        /// </summary>
        protected ExtCore.ExtCore_DescInteger          _MiscByte1                                    ; 
        protected ExtCore.ExtCore_DescInteger          _MiscByte2                                    ; 
        protected ExtCore.ExtCore_DescInteger          _MiscByte3                                    ; 
        protected ExtCore.ExtCore_DescInteger          _MiscByte4                                    ; 
        protected ExtCore.ExtCore_DescInteger          _MiscInteger2                                 ; 
        protected ExtCore.ExtCore_DescInteger          _OrgId                                        ; 
        protected ExtCore.ExtCore_DescInteger          _PayrollFrequency                             ; 
        protected ExtCore.ExtCore_DescInteger          _RelatedCommitteeId                           ; 
        protected ExtCore.ExtCore_DescInteger          _SourceId                                     ; 
        protected ExtCore.ExtCore_DescInteger          _StateOccupationTypeId                        ; 
        /// <summary>
        /// Stored integer column with identifier 9884.
        /// </summary>
        protected ExtCore.ExtCore_DescInteger          _TableSection                                 ; 
        protected ExtCore.ExtCore_DescInteger          _UnopenedMessageCountSinceLastOpen            ; 
        protected ExtCore.ExtCore_DescInteger          _UpdateContactId                              ; 
        protected ExtCore.ExtCore_DescInteger          _UserId                                       ; 
        protected ExtCore.ExtCore_DescInteger          _VoteHistoryPercent                           ; 
        protected ExtCore.ExtCore_DescInteger          _VoterImageKey                                ; 
        /// <summary>
        /// String descriptors begin here. Nothing in this file sets a length limit, pattern or null
        /// rule for any of them.
        /// </summary>
        protected ExtCore.ExtCore_DescString           _AffidavitNumber                              ; 
        protected ExtCore.ExtCore_DescString           _AltEmailAddress                              ; 
        protected ExtCore.ExtCore_DescString           _AltEmailNote                                 ; 
        protected ExtCore.ExtCore_DescString           _BirthPlace                                   ; 
        protected ExtCore.ExtCore_DescString           _BusWebSite                                   ; 
        protected ExtCore.ExtCore_DescString           _CFBRegistration                              ; 
        protected ExtCore.ExtCore_DescString           _EmailAddress                                 ; 
        protected ExtCore.ExtCore_DescString           _EmailNote                                    ; 
        protected ExtCore.ExtCore_DescString           _EmployeeId                                   ; 
        protected ExtCore.ExtCore_DescString           _Employer                                     ; 
        protected ExtCore.ExtCore_DescString           _EntityFilerId                                ; 
        protected ExtCore.ExtCore_DescString           _FacebookUserId                               ; 
        protected ExtCore.ExtCore_DescString           _Family                                       ; 
        protected ExtCore.ExtCore_DescString           _FirstName                                    ; 
        protected ExtCore.ExtCore_DescString           _GroupNote                                    ; 
        protected ExtCore.ExtCore_DescString           _HouseholdNatRecord                           ; 
        protected ExtCore.ExtCore_DescString           _ImportData                                   ; 
        protected ExtCore.ExtCore_DescString           _IssueNote                                    ; 
        protected ExtCore.ExtCore_DescString           _JobTitle                                     ; 
        protected ExtCore.ExtCore_DescString           _LastName                                     ; 
        protected ExtCore.ExtCore_DescString           _Legacy_Household_HouseholdRecord             ; 
        protected ExtCore.ExtCore_DescString           _MiddleName                                   ; 
        protected ExtCore.ExtCore_DescString           _MiscString02                                 ; 
        protected ExtCore.ExtCore_DescString           _MiscString03                                 ; 
        protected ExtCore.ExtCore_DescString           _MiscString04                                 ; 
        protected ExtCore.ExtCore_DescString           _NickName                                     ; 
        protected ExtCore.ExtCore_DescString           _Notes                                        ; 
        protected ExtCore.ExtCore_DescString           _Occupation                                   ; 
        protected ExtCore.ExtCore_DescString           _OccupationCode                               ; 
        protected ExtCore.ExtCore_DescString           _Party                                        ; 
        protected ExtCore.ExtCore_DescString           _PartyNote                                    ; 
        protected ExtCore.ExtCore_DescString           _PartyReferenceId                             ; 
        protected ExtCore.ExtCore_DescString           _PhoneAlt                                     ; 
        protected ExtCore.ExtCore_DescString           _PhoneAlt2                                    ; 
        protected ExtCore.ExtCore_DescString           _PhoneAlt2Ext                                 ; 
        protected ExtCore.ExtCore_DescString           _PhoneAltExt                                  ; 
        protected ExtCore.ExtCore_DescString           _PhoneBus                                     ; 
        protected ExtCore.ExtCore_DescString           _PhoneBusDirect                               ; 
        protected ExtCore.ExtCore_DescString           _PhoneBusDirectExt                            ; 
        protected ExtCore.ExtCore_DescString           _PhoneBusExt                                  ; 
        protected ExtCore.ExtCore_DescString           _PhoneBusFax                                  ; 
        protected ExtCore.ExtCore_DescString           _PhoneBusFaxExt                               ; 
        protected ExtCore.ExtCore_DescString           _PhoneCell                                    ; 
        protected ExtCore.ExtCore_DescString           _PhoneCellExt                                 ; 
        protected ExtCore.ExtCore_DescString           _PhoneFax                                     ; 
        protected ExtCore.ExtCore_DescString           _PhoneFaxExt                                  ; 
        protected ExtCore.ExtCore_DescString           _PhoneHome                                    ; 
        protected ExtCore.ExtCore_DescString           _PhoneHomeExt                                 ; 
        protected ExtCore.ExtCore_DescString           _PollAssistance                               ; 
        protected ExtCore.ExtCore_DescString           _PriorLastName                                ; 
        protected ExtCore.ExtCore_DescString           _Profile                                      ; 
        protected ExtCore.ExtCore_DescString           _RoleNote                                     ; 
        protected ExtCore.ExtCore_DescString           _Sex                                          ; 
        protected ExtCore.ExtCore_DescString           _Spouse                                       ; 
        /// <summary>
        /// Stored string column. This file puts no formatting or masking on it.
        /// </summary>
        protected ExtCore.ExtCore_DescString           _SSNumber                                     ; 
        protected ExtCore.ExtCore_DescString           _Suffix                                       ; 
        protected ExtCore.ExtCore_DescString           _SupportNote                                  ; 
        protected ExtCore.ExtCore_DescString           _Title                                        ; 
        /// <summary>
        /// User001 to User012 do not have identifiers in numeric order: 001 to 007 are 9886 to
        /// 9892, 008 to 010 are 11235 to 11237, and 011 and 012 are 5544 and 5545.
        /// </summary>
        protected ExtCore.ExtCore_DescString           _User001                                      ; 
        protected ExtCore.ExtCore_DescString           _User002                                      ; 
        protected ExtCore.ExtCore_DescString           _User003                                      ; 
        protected ExtCore.ExtCore_DescString           _User004                                      ; 
        protected ExtCore.ExtCore_DescString           _User005                                      ; 
        protected ExtCore.ExtCore_DescString           _User006                                      ; 
        protected ExtCore.ExtCore_DescString           _User007                                      ; 
        protected ExtCore.ExtCore_DescString           _User008                                      ; 
        protected ExtCore.ExtCore_DescString           _User009                                      ; 
        protected ExtCore.ExtCore_DescString           _User010                                      ; 
        protected ExtCore.ExtCore_DescString           _User011                                      ; 
        protected ExtCore.ExtCore_DescString           _User012                                      ; 
        protected ExtCore.ExtCore_DescString           _VolunteerNote                                ; 
        protected ExtCore.ExtCore_DescString           _VoteHistory                                  ; 
        protected ExtCore.ExtCore_DescString           _VoterHistoryImport_VV                        ; 
        protected ExtCore.ExtCore_DescString           _VoterNumber                                  ; 
        protected ExtCore.ExtCore_DescString           _VoterNumberCountyCode                        ; 
        protected ExtCore.ExtCore_DescString           _WebSite                                      ;
        
        /// <summary>
        /// Stored-column identifiers follow, listed alphabetically by name. Each value must be
        /// unique across the whole class, including the retired and calculated blocks. A duplicate
        /// would make two columns share one identifier and one code.
        /// </summary>
        public const int _ID_AddressDefaultDisplayId                         =  44760;
        public const int _ID_AddressMailingId                                =  44759;
        public const int _ID_AddressMainHomeId                               =  44757;
        public const int _ID_AddressMainWorkId                               =  44758;
        public const int _ID_AddressRegistrationId                           =  44756;
        public const int _ID_AffidavitNumber                                 =  43284;
        /// <summary>
        /// Identifiers below 10000 print with fewer digits. For example, 9907 is written as 9907,
        /// while its code pads it to "CL009907".
        /// </summary>
        public const int _ID_AltEmailAddress                                 =   9907;
        public const int _ID_AltEmailAwaitingOptInConfirmation               =  46880;
        public const int _ID_AltEmailBounced                                 =   5522;
        public const int _ID_AltEmailEnabled                                 =  46317;
        public const int _ID_AltEmailImportedAwaitingOptInConf               =  46507;
        public const int _ID_AltEmailImportedDoNotMail                       =  46505;
        public const int _ID_AltEmailListFlag                                =   9908;
        public const int _ID_AltEmailNote                                    =   9954;
        public const int _ID_AltEmailUnsubscribed                            =  10149;
        public const int _ID_BirthDate                                       =   5528;
        public const int _ID_BirthPlace                                      =  11249;
        public const int _ID_BirthYear                                       =  43410;
        public const int _ID_BusWebSite                                      =  10144;
        public const int _ID_CandidateXid                                    =  11238;
        public const int _ID_CFBRegistration                                 =   9893;
        public const int _ID_ConduitFlag                                     =  10147;
        /// <summary>
        /// ContactId has identifier 5500. The calculated ContactIdBarCode, CentralContactId and
        /// ClientContactId are separate columns with their own identifiers.
        /// </summary>
        public const int _ID_ContactId                                       =   5500;
        public const int _ID_ContributorTypeId                               =  10150;
        public const int _ID_CorporationTypeId                               =  52630;
        public const int _ID_CreateContactId                                 =  10170;
        public const int _ID_CreateDate                                      =   9937;
        public const int _ID_CreditCardId                                    =  46886;
        public const int _ID_DefaultDisplayAddressType                       =   9914;
        public const int _ID_DeleteDate                                      =  54227;
        public const int _ID_DocumentId                                      =  50210;
        public const int _ID_EffectiveAddressDate                            =  10159;
        public const int _ID_EmailAddress                                    =   9873;
        public const int _ID_EmailAwaitingOptInConfirmation                  =  46509;
        public const int _ID_EmailBounced                                    =   5552;
        public const int _ID_EmailBypassOpenFilter                           =  46881;
        public const int _ID_EmailEnabled                                    =  46318;
        public const int _ID_EmailImportedAwaitingOptInConf                  =  46506;
        public const int _ID_EmailImportedDoNotMail                          =  46504;
        public const int _ID_EmailListFlag                                   =   9902;
        public const int _ID_EmailNote                                       =   9953;
        public const int _ID_EmailReportedAsAbuse                            =   9917;
        public const int _ID_EmailUnsubscribed                               =  43123;
        public const int _ID_EmployeeId                                      =  11248;
        public const int _ID_Employer                                        =  10146;
        public const int _ID_EntityFilerId                                   =  10151;
        public const int _ID_FacebookUserId                                  =  46882;
        public const int _ID_Family                                          =   9935;
        public const int _ID_FamilyId                                        =   5503;
        public const int _ID_FamilySize                                      =   5502;
        public const int _ID_FirstName                                       =   5506;
        public const int _ID_GroupNote                                       =  11258;
        /// <summary>
        /// HouseholdId is 8443, in a separate range from the calculated household-member flags,
        /// which use 8494 and 8516.
        /// </summary>
        public const int _ID_HouseholdId                                     =   8443;
        public const int _ID_HouseholdNatRecord                              =  42303;
        public const int _ID_IfCAandCmmtWhoIsTreasurer_ContactId             =  11241;
        public const int _ID_ImportData                                      =   9875;
        public const int _ID_ImportDate                                      =   9876;
        public const int _ID_ImportReferenceKey                              =   9020;
        public const int _ID_IssueNote                                       =  11257;
        public const int _ID_JobTitle                                        =  10152;
        public const int _ID_LastName                                        =   5505;
        public const int _ID_LastNCOAProcessDate                             =  43274;
        public const int _ID_Legacy_Household_HeadOfHousehold                =   9928;
        public const int _ID_Legacy_Household_HouseholdRecord                =  42302;
        public const int _ID_LobbyistFlag                                    =   9916;
        public const int _ID_MiddleName                                      =   5507;
        public const int _ID_MiscBool3                                       =  50790;
        public const int _ID_MiscBool4                                       =  50791;
        public const int _ID_MiscBool5                                       =  50792;
        public const int _ID_MiscBool6                                       =  50793;
        public const int _ID_MiscBool7                                       =  50794;
        public const int _ID_MiscBool8                                       =  50795;
        public const int _ID_MiscByte1                                       =  10154;
        public const int _ID_MiscByte2                                       =  10155;
        public const int _ID_MiscByte3                                       =  10156;
        public const int _ID_MiscByte4                                       =  10157;
        public const int _ID_MiscInteger2                                    =  11239;
        public const int _ID_MiscString02                                    =  46883;
        public const int _ID_MiscString03                                    =  43675;
        public const int _ID_MiscString04                                    =  46884;
        public const int _ID_NickName                                        =   9881;
        public const int _ID_Notes                                           =   9882;
        public const int _ID_Occupation                                      =  10153;
        public const int _ID_OccupationCode                                  =  43674;
        public const int _ID_OrgId                                           =  53632;
        public const int _ID_Party                                           =   5529;
        public const int _ID_PartyNote                                       =  11259;
        public const int _ID_PartyReferenceId                                =  53892;
        public const int _ID_PayrollFrequency                                =  53367;
        public const int _ID_PhoneAlt                                        =   9906;
        public const int _ID_PhoneAlt2                                       =  43276;
        public const int _ID_PhoneAlt2Ext                                    =  43277;
        public const int _ID_PhoneAltExt                                     =  10174;
        public const int _ID_PhoneBus                                        =   5516;
        public const int _ID_PhoneBusDirect                                  =  43278;
        public const int _ID_PhoneBusDirectExt                               =  43279;
        public const int _ID_PhoneBusExt                                     =   9896;
        public const int _ID_PhoneBusFax                                     =   5517;
        public const int _ID_PhoneBusFaxExt                                  =  10177;
        public const int _ID_PhoneCell                                       =   9903;
        public const int _ID_PhoneCellExt                                    =  10175;
        public const int _ID_PhoneFax                                        =   5515;
        public const int _ID_PhoneFaxExt                                     =  10176;
        public const int _ID_PhoneHome                                       =   5514;
        public const int _ID_PhoneHomeExt                                    =   9932;
        public const int _ID_PollAssistance                                  =  43676;
        public const int _ID_PriorLastName                                   =  42300;
        public const int _ID_Profile                                         =   9936;
        public const int _ID_RegistrationDate                                =   5504;
        public const int _ID_RegistrationLastChangedDate                     =  43275;
        public const int _ID_RelatedCommitteeId                              =  52744;
        public const int _ID_RoleNote                                        =  11260;
        public const int _ID_Sex                                             =   5527;
        public const int _ID_SmsBouncedFlag                                  =  50789;
        public const int _ID_SmsListFlag                                     =  46508;
        public const int _ID_SmsUnsubscribedFlag                             =  50788;
        public const int _ID_SourceId                                        =  10169;
        public const int _ID_Spouse                                          =  11251;
        public const int _ID_SSNumber                                        =  42301;
        public const int _ID_StateOccupationTypeId                           =  46058;
        public const int _ID_Suffix                                          =   5537;
        public const int _ID_SupportNote                                     =  11261;
        public const int _ID_TableSection                                    =   9884;
        public const int _ID_Title                                           =   5536;
        public const int _ID_UnopenedMessageCountSinceLastOpen               =  10172;
        public const int _ID_UpdateContactId                                 =  11244;
        public const int _ID_UpdateDate                                      =  10158;
        public const int _ID_User001                                         =   9886;
        public const int _ID_User002                                         =   9887;
        public const int _ID_User003                                         =   9888;
        public const int _ID_User004                                         =   9889;
        public const int _ID_User005                                         =   9890;
        public const int _ID_User006                                         =   9891;
        public const int _ID_User007                                         =   9892;
        public const int _ID_User008                                         =  11235;
        public const int _ID_User009                                         =  11236;
        public const int _ID_User010                                         =  11237;
        public const int _ID_User011                                         =   5544;
        public const int _ID_User012                                         =   5545;
        public const int _ID_UserDate1                                       =   9880;
        public const int _ID_UserDate2                                       =  10160;
        public const int _ID_UserDate3                                       =  10161;
        public const int _ID_UserDecimal01                                   =  10163;
        public const int _ID_UserDecimal02                                   =  10923;
        public const int _ID_UserDecimal03                                   =  10924;
        public const int _ID_UserDecimal04                                   =  10162;
        public const int _ID_UserId                                          =  43359;
        public const int _ID_VolunteerNote                                   =   9877;
        public const int _ID_VoteHistory                                     =   5543;
        public const int _ID_VoteHistoryPercent                              =   5501;
        public const int _ID_VoterHistoryImport_VV                           =  43679;
        public const int _ID_VoterImageKey                                   =  43238;
        public const int _ID_VoterNumber                                     =   5535;
        public const int _ID_VoterNumberCountyCode                           =  43411;
        public const int _ID_WebSite                                         =   9941;

        /// <summary>
        /// Stored-column codes follow. Each one is "CL" plus the six-digit zero-padded identifier
        /// of the constant with the same name, and the trailing comment repeats that number. If you
        /// change an identifier, change its code and comment along with it.
        /// </summary>
        public const string _CL_AddressDefaultDisplayId                      = "CL044760"; // 44760
        public const string _CL_AddressMailingId                             = "CL044759"; // 44759
        public const string _CL_AddressMainHomeId                            = "CL044757"; // 44757
        public const string _CL_AddressMainWorkId                            = "CL044758"; // 44758
        public const string _CL_AddressRegistrationId                        = "CL044756"; // 44756
        public const string _CL_AffidavitNumber                              = "CL043284"; // 43284
        public const string _CL_AltEmailAddress                              = "CL009907"; // 9907
        public const string _CL_AltEmailAwaitingOptInConfirmation            = "CL046880"; // 46880
        public const string _CL_AltEmailBounced                              = "CL005522"; // 5522
        public const string _CL_AltEmailEnabled                              = "CL046317"; // 46317
        public const string _CL_AltEmailImportedAwaitingOptInConf            = "CL046507"; // 46507
        public const string _CL_AltEmailImportedDoNotMail                    = "CL046505"; // 46505
        public const string _CL_AltEmailListFlag                             = "CL009908"; // 9908
        public const string _CL_AltEmailNote                                 = "CL009954"; // 9954
        public const string _CL_AltEmailUnsubscribed                         = "CL010149"; // 10149
        public const string _CL_BirthDate                                    = "CL005528"; // 5528
        public const string _CL_BirthPlace                                   = "CL011249"; // 11249
        public const string _CL_BirthYear                                    = "CL043410"; // 43410
        public const string _CL_BusWebSite                                   = "CL010144"; // 10144
        public const string _CL_CandidateXid                                 = "CL011238"; // 11238
        public const string _CL_CFBRegistration                              = "CL009893"; // 9893
        public const string _CL_ConduitFlag                                  = "CL010147"; // 10147
        /// <summary>
        /// Example of padding: identifier 5500 gives "CL005500". Two zeros are added to make six
        /// digits.
        /// </summary>
        public const string _CL_ContactId                                    = "CL005500"; // 5500
        public const string _CL_ContributorTypeId                            = "CL010150"; // 10150
        public const string _CL_CorporationTypeId                            = "CL052630"; // 52630
        public const string _CL_CreateContactId                              = "CL010170"; // 10170
        public const string _CL_CreateDate                                   = "CL009937"; // 9937
        public const string _CL_CreditCardId                                 = "CL046886"; // 46886
        public const string _CL_DefaultDisplayAddressType                    = "CL009914"; // 9914
        public const string _CL_DeleteDate                                   = "CL054227"; // 54227
        public const string _CL_DocumentId                                   = "CL050210"; // 50210
        public const string _CL_EffectiveAddressDate                         = "CL010159"; // 10159
        public const string _CL_EmailAddress                                 = "CL009873"; // 9873
        public const string _CL_EmailAwaitingOptInConfirmation               = "CL046509"; // 46509
        public const string _CL_EmailBounced                                 = "CL005552"; // 5552
        public const string _CL_EmailBypassOpenFilter                        = "CL046881"; // 46881
        public const string _CL_EmailEnabled                                 = "CL046318"; // 46318
        public const string _CL_EmailImportedAwaitingOptInConf               = "CL046506"; // 46506
        public const string _CL_EmailImportedDoNotMail                       = "CL046504"; // 46504
        public const string _CL_EmailListFlag                                = "CL009902"; // 9902
        public const string _CL_EmailNote                                    = "CL009953"; // 9953
        public const string _CL_EmailReportedAsAbuse                         = "CL009917"; // 9917
        public const string _CL_EmailUnsubscribed                            = "CL043123"; // 43123
        public const string _CL_EmployeeId                                   = "CL011248"; // 11248
        public const string _CL_Employer                                     = "CL010146"; // 10146
        public const string _CL_EntityFilerId                                = "CL010151"; // 10151
        public const string _CL_FacebookUserId                               = "CL046882"; // 46882
        public const string _CL_Family                                       = "CL009935"; // 9935
        public const string _CL_FamilyId                                     = "CL005503"; // 5503
        public const string _CL_FamilySize                                   = "CL005502"; // 5502
        public const string _CL_FirstName                                    = "CL005506"; // 5506
        public const string _CL_GroupNote                                    = "CL011258"; // 11258
        public const string _CL_HouseholdId                                  = "CL008443"; // 8443
        public const string _CL_HouseholdNatRecord                           = "CL042303"; // 42303
        public const string _CL_IfCAandCmmtWhoIsTreasurer_ContactId          = "CL011241"; // 11241
        public const string _CL_ImportData                                   = "CL009875"; // 9875
        public const string _CL_ImportDate                                   = "CL009876"; // 9876
        public const string _CL_ImportReferenceKey                           = "CL009020"; // 9020
        public const string _CL_IssueNote                                    = "CL011257"; // 11257
        public const string _CL_JobTitle                                     = "CL010152"; // 10152
        public const string _CL_LastName                                     = "CL005505"; // 5505
        public const string _CL_LastNCOAProcessDate                          = "CL043274"; // 43274
        public const string _CL_Legacy_Household_HeadOfHousehold             = "CL009928"; // 9928
        public const string _CL_Legacy_Household_HouseholdRecord             = "CL042302"; // 42302
        public const string _CL_LobbyistFlag                                 = "CL009916"; // 9916
        public const string _CL_MiddleName                                   = "CL005507"; // 5507
        public const string _CL_MiscBool3                                    = "CL050790"; // 50790
        public const string _CL_MiscBool4                                    = "CL050791"; // 50791
        public const string _CL_MiscBool5                                    = "CL050792"; // 50792
        public const string _CL_MiscBool6                                    = "CL050793"; // 50793
        public const string _CL_MiscBool7                                    = "CL050794"; // 50794
        public const string _CL_MiscBool8                                    = "CL050795"; // 50795
        public const string _CL_MiscByte1                                    = "CL010154"; // 10154
        public const string _CL_MiscByte2                                    = "CL010155"; // 10155
        public const string _CL_MiscByte3                                    = "CL010156"; // 10156
        public const string _CL_MiscByte4                                    = "CL010157"; // 10157
        public const string _CL_MiscInteger2                                 = "CL011239"; // 11239
        public const string _CL_MiscString02                                 = "CL046883"; // 46883
        public const string _CL_MiscString03                                 = "CL043675"; // 43675
        public const string _CL_MiscString04                                 = "CL046884"; // 46884
        public const string _CL_NickName                                     = "CL009881"; // 9881
        public const string _CL_Notes                                        = "CL009882"; // 9882
        public const string _CL_Occupation                                   = "CL010153"; // 10153
        public const string _CL_OccupationCode                               = "CL043674"; // 43674
        public const string _CL_OrgId                                        = "CL053632"; // 53632
        public const string _CL_Party                                        = "CL005529"; // 5529
        public const string _CL_PartyNote                                    = "CL011259"; // 11259
        public const string _CL_PartyReferenceId                             = "CL053892"; // 53892
        public const string _CL_PayrollFrequency                             = "CL053367"; // 53367
        public const string _CL_PhoneAlt                                     = "CL009906"; // 9906
        public const string _CL_PhoneAlt2                                    = "CL043276"; // 43276
        public const string _CL_PhoneAlt2Ext                                 = "CL043277"; // 43277
        public const string _CL_PhoneAltExt                                  = "CL010174"; // 10174
        public const string _CL_PhoneBus                                     = "CL005516"; // 5516
        public const string _CL_PhoneBusDirect                               = "CL043278"; // 43278
        public const string _CL_PhoneBusDirectExt                            = "CL043279"; // 43279
        public const string _CL_PhoneBusExt                                  = "CL009896"; // 9896
        public const string _CL_PhoneBusFax                                  = "CL005517"; // 5517
        public const string _CL_PhoneBusFaxExt                               = "CL010177"; // 10177
        public const string _CL_PhoneCell                                    = "CL009903"; // 9903
        public const string _CL_PhoneCellExt                                 = "CL010175"; // 10175
        public const string _CL_PhoneFax                                     = "CL005515"; // 5515
        public const string _CL_PhoneFaxExt                                  = "CL010176"; // 10176
        public const string _CL_PhoneHome                                    = "CL005514"; // 5514
        public const string _CL_PhoneHomeExt                                 = "CL009932"; // 9932
        public const string _CL_PollAssistance                               = "CL043676"; // 43676
        public const string _CL_PriorLastName                                = "CL042300"; // 42300
        public const string _CL_Profile                                      = "CL009936"; // 9936
        public const string _CL_RegistrationDate                             = "CL005504"; // 5504
        public const string _CL_RegistrationLastChangedDate                  = "CL043275"; // 43275
        public const string _CL_RelatedCommitteeId                           = "CL052744"; // 52744
        public const string _CL_RoleNote                                     = "CL011260"; // 11260
        public const string _CL_Sex                                          = "CL005527"; // 5527
        public const string _CL_SmsBouncedFlag                               = "CL050789"; // 50789
        public const string _CL_SmsListFlag                                  = "CL046508"; // 46508
        public const string _CL_SmsUnsubscribedFlag                          = "CL050788"; // 50788
        public const string _CL_SourceId                                     = "CL010169"; // 10169
        public const string _CL_Spouse                                       = "CL011251"; // 11251
        public const string _CL_SSNumber                                     = "CL042301"; // 42301
        public const string _CL_StateOccupationTypeId                        = "CL046058"; // 46058
        public const string _CL_Suffix                                       = "CL005537"; // 5537
        public const string _CL_SupportNote                                  = "CL011261"; // 11261
        public const string _CL_TableSection                                 = "CL009884"; // 9884
        public const string _CL_Title                                        = "CL005536"; // 5536
        public const string _CL_UnopenedMessageCountSinceLastOpen            = "CL010172"; // 10172
        public const string _CL_UpdateContactId                              = "CL011244"; // 11244
        public const string _CL_UpdateDate                                   = "CL010158"; // 10158
        public const string _CL_User001                                      = "CL009886"; // 9886
        public const string _CL_User002                                      = "CL009887"; // 9887
        public const string _CL_User003                                      = "CL009888"; // 9888
        public const string _CL_User004                                      = "CL009889"; // 9889
        public const string _CL_User005                                      = "CL009890"; // 9890
        public const string _CL_User006                                      = "CL009891"; // 9891
        public const string _CL_User007                                      = "CL009892"; // 9892
        public const string _CL_User008                                      = "CL011235"; // 11235
        public const string _CL_User009                                      = "CL011236"; // 11236
        public const string _CL_User010                                      = "CL011237"; // 11237
        public const string _CL_User011                                      = "CL005544"; // 5544
        public const string _CL_User012                                      = "CL005545"; // 5545
        public const string _CL_UserDate1                                    = "CL009880"; // 9880
        public const string _CL_UserDate2                                    = "CL010160"; // 10160
        public const string _CL_UserDate3                                    = "CL010161"; // 10161
        public const string _CL_UserDecimal01                                = "CL010163"; // 10163
        public const string _CL_UserDecimal02                                = "CL010923"; // 10923
        public const string _CL_UserDecimal03                                = "CL010924"; // 10924
        public const string _CL_UserDecimal04                                = "CL010162"; // 10162
        public const string _CL_UserId                                       = "CL043359"; // 43359
        public const string _CL_VolunteerNote                                = "CL009877"; // 9877
        public const string _CL_VoteHistory                                  = "CL005543"; // 5543
        public const string _CL_VoteHistoryPercent                           = "CL005501"; // 5501
        public const string _CL_VoterHistoryImport_VV                        = "CL043679"; // 43679
        public const string _CL_VoterImageKey                                = "CL043238"; // 43238
        public const string _CL_VoterNumber                                  = "CL005535"; // 5535
        public const string _CL_VoterNumberCountyCode                        = "CL043411"; // 43411
        public const string _CL_WebSite                                      = "CL009941"; // 9941
        
        /// <summary>
        /// Calculated columns begin here. They are declared the same way as the stored ones, and
        /// the file's description says they hold totals computed from related tables such as
        /// contributions, pledges, email messages and memberships.
        /// </summary>
        protected ExtCore.ExtCore_DescBool             _AttendingEvent                               ; 
        protected ExtCore.ExtCore_DescBool             _HasVoted                                     ; 
        protected ExtCore.ExtCore_DescBool             _IncludeFlag                                  ; 
        protected ExtCore.ExtCore_DescBool             _IsHouseholdMember1                           ; 
        protected ExtCore.ExtCore_DescBool             _IsHouseholdMember2                           ; 
        protected ExtCore.ExtCore_DescBool             _LawnSign                                     ; 
        protected ExtCore.ExtCore_DescDateTime         _AdHocDateTime1                               ; 
        /// <summary>
        /// The contribution date and amount columns come in related sets (First, Last, Max, Min,
        /// with Foreign and User variants). Each one has its own identifier, so renaming one does
        /// not affect the others.
        /// </summary>
        protected ExtCore.ExtCore_DescDateTime         _ContributionFirstDate                        ; 
        protected ExtCore.ExtCore_DescDateTime         _ContributionFirstDateWithinDateRange         ; 
        protected ExtCore.ExtCore_DescDateTime         _ContributionLastDate                         ; 
        protected ExtCore.ExtCore_DescDateTime         _ContributionLastDateForeign                  ; 
        protected ExtCore.ExtCore_DescDateTime         _ContributionMaxDate                          ; 
        protected ExtCore.ExtCore_DescDateTime         _ContributionMinDate                          ; 
        protected ExtCore.ExtCore_DescDateTime         _EmailLastOpenedMessageDate                   ; 
        protected ExtCore.ExtCore_DescDateTime         _EmailLastSentMessageDate                     ; 
        protected ExtCore.ExtCore_DescDateTime         _LogLastDate                                  ; 
        protected ExtCore.ExtCore_DescDateTime         _MembershipExpirationDate                     ; 
        protected ExtCore.ExtCore_DescDateTime         _MembershipSinceDate                          ; 
        protected ExtCore.ExtCore_DescDateTime         _MembershipStartDate                          ; 
        protected ExtCore.ExtCore_DescDateTime         _MonContributionsDateOfMaxPmt                 ; 
        protected ExtCore.ExtCore_DescDateTime         _MonContributionsFirstDate                    ; 
        protected ExtCore.ExtCore_DescDateTime         _MonContributionsLastDate                     ; 
        protected ExtCore.ExtCore_DescDateTime         _PledgeLastPaymentDueDate                     ; 
        /// <summary>
        /// Decimal calculated totals begin here. The suffixes BeforePeriod, ThisPeriod,
        /// ThruPeriodEnd and YearThruPeriodEnd appear on the Contribution, MonContributions,
        /// NonMonContributions and Guarantee families. Each family takes four identifiers in a row,
        /// such as 45826 to 45829 for ContributionTotal.
        /// </summary>
        protected ExtCore.ExtCore_DescDecimal          _ContributionAverage                          ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionAverageUser01                    ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionAverageUser02                    ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionFirstAmount                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionFirstAmountUser01                ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionFirstAmountUser02                ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionLastAmount                       ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionLastAmountForeign                ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionLastAmountUser01                 ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionLastAmountUser02                 ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionMax                              ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionMaxForeign                       ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionMaxUser01                        ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionMaxUser02                        ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionMin                              ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionMinUser01                        ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionMinUser02                        ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTaxDeductibleDateRange           ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotal                            ; 
        /// <summary>
        /// This total has a counterpart in the public strCtrTotalAdHoc1Where field declared near
        /// the top of the class.
        /// </summary>
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalAdHoc1                      ; 
        /// <summary>
        /// The identifier of this column, 48926, is next to PledgeTotalWrittenOff at 48925.
        /// </summary>
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalAppliedToPledges            ;  
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalBeforePeriod                ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalCurrentElection             ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalCustom01                    ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalCustom02                    ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalCustom03                    ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalDateRange                   ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalForeign                     ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalForEvent                    ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalNextElection                ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalPreviousElection            ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalThisPeriod                  ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalThruPeriodEnd               ; 
        /// <summary>
        /// ContributionTotalUser01 to User12 are not consecutive: 01 is 49029, 02 to 06 are 49036
        /// to 49040, and 07 to 12 are 52497 to 52502.
        /// </summary>
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser01                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser02                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser03                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser04                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser05                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser06                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser07                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser08                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser09                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser10                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser11                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUser12                      ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalUserCashCheckCredit         ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalYearThruPeriodEnd           ; 
        protected ExtCore.ExtCore_DescDecimal          _ContributionTotalYTD                         ; 
        /// <summary>
        /// Stored as a decimal alongside the email count columns.
        /// </summary>
        protected ExtCore.ExtCore_DescDecimal          _EmailOpenRate                                ; 
        protected ExtCore.ExtCore_DescDecimal          _EventContributionTotal                       ; 
        protected ExtCore.ExtCore_DescDecimal          _FriendContributionTotal                      ; 
        protected ExtCore.ExtCore_DescDecimal          _GuaranteeTotal                               ; 
        protected ExtCore.ExtCore_DescDecimal          _GuaranteeTotalBeforePeriod                   ; 
        protected ExtCore.ExtCore_DescDecimal          _GuaranteeTotalThisPeriod                     ; 
        protected ExtCore.ExtCore_DescDecimal          _GuaranteeTotalThruPeriodEnd                  ; 
        protected ExtCore.ExtCore_DescDecimal          _GuaranteeTotalYearThruPeriodEnd              ; 
        protected ExtCore.ExtCore_DescDecimal          _HouseholdContributionTotal                   ; 
        /// <summary>
        /// This calculated column has a Legacy_ prefix but is declared as a normal calculated
        /// descriptor with public constants, not as retired.
        /// </summary>
        protected ExtCore.ExtCore_DescDecimal          _Legacy_ContributionTotalSoftCredit           ; 
        protected ExtCore.ExtCore_DescDecimal          _MonContributions                             ; 
        protected ExtCore.ExtCore_DescDecimal          _MonContributions_Max                         ; 
        protected ExtCore.ExtCore_DescDecimal          _MonContributionsBeforePeriod                 ; 
        protected ExtCore.ExtCore_DescDecimal          _MonContributionsDateRange                    ; 
        protected ExtCore.ExtCore_DescDecimal          _MonContributionsFirstAmount                  ; 
        protected ExtCore.ExtCore_DescDecimal          _MonContributionsLastAmount                   ; 
        protected ExtCore.ExtCore_DescDecimal          _MonContributionsThisPeriod                   ; 
        protected ExtCore.ExtCore_DescDecimal          _MonContributionsThruPeriodEnd                ; 
        protected ExtCore.ExtCore_DescDecimal          _MonContributionsYearThruPeriodEnd            ; 
        protected ExtCore.ExtCore_DescDecimal          _NonMonContributions                          ; 
        protected ExtCore.ExtCore_DescDecimal          _NonMonContributionsBeforePeriod              ; 
        protected ExtCore.ExtCore_DescDecimal          _NonMonContributionsDateRange                 ; 
        protected ExtCore.ExtCore_DescDecimal          _NonMonContributionsThisPeriod                ; 
        protected ExtCore.ExtCore_DescDecimal          _NonMonContributionsThruPeriodEnd             ; 
        protected ExtCore.ExtCore_DescDecimal          _NonMonContributionsYearThruPeriodEnd         ; 
        protected ExtCore.ExtCore_DescDecimal          _OrderTotal                                   ; 
        protected ExtCore.ExtCore_DescDecimal          _OrderTotalPaid                               ; 
        protected ExtCore.ExtCore_DescDecimal          _OrderTotalUnpaid                             ; 
        protected ExtCore.ExtCore_DescDecimal          _OtherHouseholdContributionTotal              ; 
        protected ExtCore.ExtCore_DescDecimal          _PledgeLastPaymentAmount                      ; 
        protected ExtCore.ExtCore_DescDecimal          _PledgeOpenTotal                              ; 
        protected ExtCore.ExtCore_DescDecimal          _PledgeTotal                                  ; 
        protected ExtCore.ExtCore_DescDecimal          _PledgeTotalForEvent                          ; 
        protected ExtCore.ExtCore_DescDecimal          _PledgeTotalWrittenOff                        ; 
        protected ExtCore.ExtCore_DescDecimal          _SoftCreditTotal                              ; 
        protected ExtCore.ExtCore_DescDecimal          _SoftCreditTotalUser01                        ; 
        protected ExtCore.ExtCore_DescDecimal          _SoftCreditTotalUser02                        ; 
        protected ExtCore.ExtCore_DescDecimal          _SoftCreditTotalUser03                        ; 
        protected ExtCore.ExtCore_DescDecimal          _SoftCreditTotalUser04                        ; 
        /// <summary>
        /// Integer calculated counts begin here. The AddressFlagCount columns use the consecutive
        /// identifiers 46450 to 46457.
        /// </summary>
        protected ExtCore.ExtCore_DescInteger          _AddressCount                                 ; 
        protected ExtCore.ExtCore_DescInteger          _AddressCountCurrent                          ; 
        protected ExtCore.ExtCore_DescInteger          _AddressFlagCount_DefaultDisplay              ; 
        protected ExtCore.ExtCore_DescInteger          _AddressFlagCount_Former                      ; 
        protected ExtCore.ExtCore_DescInteger          _AddressFlagCount_Mailing                     ; 
        protected ExtCore.ExtCore_DescInteger          _AddressFlagCount_MainHome                    ; 
        protected ExtCore.ExtCore_DescInteger          _AddressFlagCount_MainWork                    ; 
        protected ExtCore.ExtCore_DescInteger          _AddressFlagCount_OtherHome                   ; 
        protected ExtCore.ExtCore_DescInteger          _AddressFlagCount_OtherWork                   ; 
        protected ExtCore.ExtCore_DescInteger          _AddressFlagCount_Registration                ; 
        protected ExtCore.ExtCore_DescInteger          _Age                                          ; 
        protected ExtCore.ExtCore_DescInteger          _AltEmailMessagesOpened                       ; 
        protected ExtCore.ExtCore_DescInteger          _AltEmailMessagesSent                         ; 
        protected ExtCore.ExtCore_DescInteger          _AltEmailMessagesSentSinceLastOpen            ; 
        protected ExtCore.ExtCore_DescInteger          _AppointmentCount                             ; 
        protected ExtCore.ExtCore_DescInteger          _CentralContactId                             ; 
        protected ExtCore.ExtCore_DescInteger          _ClientContactId                              ; 
        protected ExtCore.ExtCore_DescInteger          _ContactIdBarCode                             ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCount                            ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountAll                         ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountBundlerAll                  ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountCurrentElection             ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountCustom01                    ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountCustom02                    ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountCustom03                    ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountDateRange                   ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountForeign                     ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountFriendAll                   ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountNextElection                ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountPreviousElection            ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountUser01                      ; 
        protected ExtCore.ExtCore_DescInteger          _ContributionCountUser02                      ; 
        /// <summary>
        /// Calculated integer column named Count, with identifier 43761.
        /// </summary>
        protected ExtCore.ExtCore_DescInteger          _Count                                        ; 
        protected ExtCore.ExtCore_DescInteger          _DeDupeCount                                  ; 
        protected ExtCore.ExtCore_DescInteger          _EmailMessagesOpened                          ; 
        protected ExtCore.ExtCore_DescInteger          _EmailMessagesSent                            ; 
        protected ExtCore.ExtCore_DescInteger          _EmailMessagesSentSinceLastOpen               ; 
        protected ExtCore.ExtCore_DescInteger          _LawnSignCount                                ; 
        protected ExtCore.ExtCore_DescInteger          _LogCount                                     ; 
        protected ExtCore.ExtCore_DescInteger          _MembershipProductId                          ; 
        protected ExtCore.ExtCore_DescInteger          _MonContributions_Count                       ; 
        protected ExtCore.ExtCore_DescInteger          _NonMonContributions_Count                    ; 
        /// <summary>
        /// Calculated integer column with its own identifier, 50016.
        /// </summary>
        protected ExtCore.ExtCore_DescInteger          _RandomNumber                                 ; 
        /// <summary>
        /// RecordCount_ columns count related records, one for each related table named in the
        /// suffix. Their identifiers are spread across 46079 to 46104 and 52944 onward, so look
        /// each one up by name.
        /// </summary>
        protected ExtCore.ExtCore_DescInteger          _RecordCount_Address                          ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_AttributeAssignment              ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_ClientSession                    ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_CompletedDemo                    ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_Contribution                     ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_Demo                             ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_EmailClickedLink                 ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_EmailMessage                     ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_EventTicket                      ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_Image                            ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_LawnSign                         ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_Log                              ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_MarketingNotion                  ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_Order                            ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_OrderLine                        ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_OtherHouseholdContr              ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_PledgeContribution               ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_PledgeDetail                     ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_PledgeHeader                     ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_Poll                             ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_PollAnswer                       ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_PollQuestion                     ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_Quotation                        ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_RelationAsObject                 ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_RelationAsSubject                ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_SoftCredit                       ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_TimeLog                          ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_VoterDocument                    ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_VoterEvent                       ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_VoterHistory                     ; 
        protected ExtCore.ExtCore_DescInteger          _RecordCount_VoterMatch                       ; 
        protected ExtCore.ExtCore_DescInteger          _Sequence                                     ; 
        /// <summary>
        /// This descriptor is declared with its constants right beside it, unlike the rest of the
        /// calculated block, where the constants are collected in the lists below.
        /// </summary>
        protected ExtCore.ExtCore_DescInteger          _DonorSearchDataCount                         ;
        /// <summary>
        /// 54098 must not appear anywhere else in the class. The code "CL054098" follows the usual
        /// six-digit padding.
        /// </summary>
        public const int _ID_DonorSearchDataCount                                                    =  54098;
        public const string _CL_DonorSearchDataCount                                                 =  "CL054098"; // 54098
        //string
        protected ExtCore.ExtCore_DescString           _BuyerCommentFromSalesOrder                   ; 
        /// <summary>
        /// Calculated string columns. Names such as EnvelopeName and SalutationName are separate
        /// columns, not formatted views of the stored name parts in this object.
        /// </summary>
        protected ExtCore.ExtCore_DescString           _ContributorTypeName                          ; 
        protected ExtCore.ExtCore_DescString           _DeDupeStringDerived                          ; 
        protected ExtCore.ExtCore_DescString           _EnvelopeName                                 ; 
        protected ExtCore.ExtCore_DescString           _FirstLastName                                ; 
        protected ExtCore.ExtCore_DescString           _LastFirstMiddleName                          ; 
        protected ExtCore.ExtCore_DescString           _MembershipDuration                           ; 
        protected ExtCore.ExtCore_DescString           _MembershipProductDescription                 ; 
        protected ExtCore.ExtCore_DescString           _MostRecentNote                               ; 
        protected ExtCore.ExtCore_DescString           _MostRecentSignUpComment                      ; 
        protected ExtCore.ExtCore_DescString           _SalutationName                               ; 
        
        /// <summary>
        /// Calculated-column identifiers, listed alphabetically. The values 7686, 7687, 6445 and
        /// 6448 are in a much lower range than their neighbours, but they follow the same rules.
        /// </summary>
        public const int _ID_AddressCount                                    =   5726;
        public const int _ID_AddressCountCurrent                             =  46449;
        public const int _ID_AddressFlagCount_DefaultDisplay                 =  46450;
        public const int _ID_AddressFlagCount_Former                         =  46451;
        public const int _ID_AddressFlagCount_Mailing                        =  46452;
        public const int _ID_AddressFlagCount_MainHome                       =  46453;
        public const int _ID_AddressFlagCount_MainWork                       =  46454;
        public const int _ID_AddressFlagCount_OtherHome                      =  46455;
        public const int _ID_AddressFlagCount_OtherWork                      =  46456;
        public const int _ID_AddressFlagCount_Registration                   =  46457;
        public const int _ID_AdHocDateTime1                                  =  48250;
        public const int _ID_Age                                             =  48879;
        public const int _ID_AltEmailMessagesOpened                          =  46894;
        public const int _ID_AltEmailMessagesSent                            =  46895;
        public const int _ID_AltEmailMessagesSentSinceLastOpen               =  46896;
        public const int _ID_AppointmentCount                                =  50652;
        public const int _ID_AttendingEvent                                  =  45254;
        public const int _ID_BuyerCommentFromSalesOrder                      =  50588;
        public const int _ID_CentralContactId                                =  48917;
        public const int _ID_ClientContactId                                 =  48918;
        public const int _ID_ContactIdBarCode                                =  48880;
        public const int _ID_ContributionAverage                             =  46414;
        public const int _ID_ContributionAverageUser01                       =  49041;
        public const int _ID_ContributionAverageUser02                       =  49042;
        public const int _ID_ContributionCount                               =  43763;
        public const int _ID_ContributionCountAll                            =  50650;
        public const int _ID_ContributionCountBundlerAll                     =  50653;
        public const int _ID_ContributionCountCurrentElection                =  43766;
        public const int _ID_ContributionCountCustom01                       =  47951;
        public const int _ID_ContributionCountCustom02                       =  47952;
        public const int _ID_ContributionCountCustom03                       =  47953;
        public const int _ID_ContributionCountDateRange                      =  45284;
        /// <summary>
        /// Example of padding a low identifier: 7686 becomes the code "CL007686".
        /// </summary>
        public const int _ID_ContributionCountForeign                        =   7686;
        public const int _ID_ContributionCountFriendAll                      =  50654;
        public const int _ID_ContributionCountNextElection                   =  45279;
        public const int _ID_ContributionCountPreviousElection               =  45281;
        public const int _ID_ContributionCountUser01                         =  49043;
        public const int _ID_ContributionCountUser02                         =  49044;
        public const int _ID_ContributionFirstAmount                         =  46988;
        public const int _ID_ContributionFirstAmountUser01                   =  49049;
        public const int _ID_ContributionFirstAmountUser02                   =  49050;
        public const int _ID_ContributionFirstDate                           =  46782;
        public const int _ID_ContributionFirstDateWithinDateRange            =  51413;
        public const int _ID_ContributionLastAmount                          =   6448;
        public const int _ID_ContributionLastAmountForeign                   =  50448;
        public const int _ID_ContributionLastAmountUser01                    =  49051;
        public const int _ID_ContributionLastAmountUser02                    =  49052;
        public const int _ID_ContributionLastDate                            =   6445;
        public const int _ID_ContributionLastDateForeign                     =  45593;
        public const int _ID_ContributionMax                                 =  46986;
        public const int _ID_ContributionMaxDate                             =  54008;
        public const int _ID_ContributionMaxForeign                          =  50449;
        public const int _ID_ContributionMaxUser01                           =  49045;
        public const int _ID_ContributionMaxUser02                           =  49046;
        public const int _ID_ContributionMin                                 =  46987;
        public const int _ID_ContributionMinDate                             =  54009;
        public const int _ID_ContributionMinUser01                           =  49047;
        public const int _ID_ContributionMinUser02                           =  49048;
        public const int _ID_ContributionTaxDeductibleDateRange              =  49764;
        public const int _ID_ContributionTotal                               =  43762;
        public const int _ID_ContributionTotalAdHoc1                         =  47845;
        public const int _ID_ContributionTotalAppliedToPledges               =  48926;
        public const int _ID_ContributionTotalBeforePeriod                   =  45827;
        public const int _ID_ContributionTotalCurrentElection                =  43764;
        public const int _ID_ContributionTotalCustom01                       =  47954;
        public const int _ID_ContributionTotalCustom02                       =  47955;
        public const int _ID_ContributionTotalCustom03                       =  47956;
        public const int _ID_ContributionTotalDateRange                      =  45285;
        public const int _ID_ContributionTotalForeign                        =   7687;
        public const int _ID_ContributionTotalForEvent                       =  45250;
        public const int _ID_ContributionTotalNextElection                   =  45280;
        public const int _ID_ContributionTotalPreviousElection               =  45282;
        public const int _ID_ContributionTotalThisPeriod                     =  45826;
        public const int _ID_ContributionTotalThruPeriodEnd                  =  45828;
        public const int _ID_ContributionTotalUser01                         =  49029;
        public const int _ID_ContributionTotalUser02                         =  49036;
        public const int _ID_ContributionTotalUser03                         =  49037;
        public const int _ID_ContributionTotalUser04                         =  49038;
        public const int _ID_ContributionTotalUser05                         =  49039;
        public const int _ID_ContributionTotalUser06                         =  49040;
        public const int _ID_ContributionTotalUser07                         =  52497;
        public const int _ID_ContributionTotalUser08                         =  52498;
        public const int _ID_ContributionTotalUser09                         =  52499;
        public const int _ID_ContributionTotalUser10                         =  52500;
        public const int _ID_ContributionTotalUser11                         =  52501;
        public const int _ID_ContributionTotalUser12                         =  52502;
        public const int _ID_ContributionTotalUserCashCheckCredit            =  52637;
        public const int _ID_ContributionTotalYearThruPeriodEnd              =  45829;
        public const int _ID_ContributionTotalYTD                            =  50541;
        public const int _ID_ContributorTypeName                             =  51367;
        public const int _ID_Count                                           =  43761;
        public const int _ID_DeDupeCount                                     =  47388;
        public const int _ID_DeDupeStringDerived                             =  47789;
        public const int _ID_EmailLastOpenedMessageDate                      =  46857;
        public const int _ID_EmailLastSentMessageDate                        =  47770;
        public const int _ID_EmailMessagesOpened                             =  46852;
        public const int _ID_EmailMessagesSent                               =  46851;
        public const int _ID_EmailMessagesSentSinceLastOpen                  =  46858;
        public const int _ID_EmailOpenRate                                   =  53116;
        public const int _ID_EnvelopeName                                    =  46827;
        public const int _ID_EventContributionTotal                          =  52914;
        public const int _ID_FirstLastName                                   =  43267;
        public const int _ID_FriendContributionTotal                         =  49768;
        public const int _ID_GuaranteeTotal                                  =  45844;
        public const int _ID_GuaranteeTotalBeforePeriod                      =  45845;
        public const int _ID_GuaranteeTotalThisPeriod                        =  45846;
        public const int _ID_GuaranteeTotalThruPeriodEnd                     =  45847;
        public const int _ID_GuaranteeTotalYearThruPeriodEnd                 =  45848;
        public const int _ID_HasVoted                                        =  52387;
        public const int _ID_HouseholdContributionTotal                      =  53806;
        public const int _ID_IncludeFlag                                     =  43224;
        public const int _ID_IsHouseholdMember1                              =   8494;
        public const int _ID_IsHouseholdMember2                              =   8516;
        public const int _ID_LastFirstMiddleName                             =  43299;
        public const int _ID_LawnSign                                        =  43824;
        public const int _ID_LawnSignCount                                   =  48889;
        public const int _ID_Legacy_ContributionTotalSoftCredit              =  50151;
        public const int _ID_LogCount                                        =  50656;
        public const int _ID_LogLastDate                                     =  47703;
        public const int _ID_MembershipDuration                              =  53292;
        public const int _ID_MembershipExpirationDate                        =  52534;
        public const int _ID_MembershipProductDescription                    =  52541;
        public const int _ID_MembershipProductId                             =  52542;
        public const int _ID_MembershipSinceDate                             =  53036;
        public const int _ID_MembershipStartDate                             =  52540;
        public const int _ID_MonContributions                                =  45915;
        public const int _ID_MonContributions_Count                          =  52155;
        public const int _ID_MonContributions_Max                            =  52332;
        public const int _ID_MonContributionsBeforePeriod                    =  45916;
        public const int _ID_MonContributionsDateOfMaxPmt                    =  52373;
        public const int _ID_MonContributionsDateRange                       =  46849;
        public const int _ID_MonContributionsFirstAmount                     =  52372;
        public const int _ID_MonContributionsFirstDate                       =  52371;
        public const int _ID_MonContributionsLastAmount                      =  52334;
        public const int _ID_MonContributionsLastDate                        =  52333;
        public const int _ID_MonContributionsThisPeriod                      =  45917;
        public const int _ID_MonContributionsThruPeriodEnd                   =  45918;
        public const int _ID_MonContributionsYearThruPeriodEnd               =  45919;
        public const int _ID_MostRecentNote                                  =  46638;
        public const int _ID_MostRecentSignUpComment                         =  47924;
        public const int _ID_NonMonContributions                             =  45920;
        public const int _ID_NonMonContributions_Count                       =  52156;
        public const int _ID_NonMonContributionsBeforePeriod                 =  45921;
        public const int _ID_NonMonContributionsDateRange                    =  46850;
        public const int _ID_NonMonContributionsThisPeriod                   =  45922;
        public const int _ID_NonMonContributionsThruPeriodEnd                =  45923;
        public const int _ID_NonMonContributionsYearThruPeriodEnd            =  45924;
        /// <summary>
        /// The OrderTotal identifiers are 56421, 56423 and 56424. 56422 is not used in this class.
        /// </summary>
        public const int _ID_OrderTotal                                      =  56421;
        public const int _ID_OrderTotalPaid                                  =  56423;
        public const int _ID_OrderTotalUnpaid                                =  56424;
        public const int _ID_OtherHouseholdContributionTotal                 =  53807;
        public const int _ID_PledgeLastPaymentAmount                         =  50593;
        public const int _ID_PledgeLastPaymentDueDate                        =  50592;
        public const int _ID_PledgeOpenTotal                                 =  45941;
        public const int _ID_PledgeTotal                                     =  45251;
        public const int _ID_PledgeTotalForEvent                             =  45253;
        public const int _ID_PledgeTotalWrittenOff                           =  48925;
        public const int _ID_RandomNumber                                    =  50016;
        public const int _ID_RecordCount_Address                             =  46079;
        public const int _ID_RecordCount_AttributeAssignment                 =  46080;
        public const int _ID_RecordCount_ClientSession                       =  53630;
        public const int _ID_RecordCount_CompletedDemo                       =  53809;
        public const int _ID_RecordCount_Contribution                        =  46081;
        public const int _ID_RecordCount_Demo                                =  52959;
        public const int _ID_RecordCount_EmailClickedLink                    =  52946;
        public const int _ID_RecordCount_EmailMessage                        =  52945;
        public const int _ID_RecordCount_EventTicket                         =  52947;
        public const int _ID_RecordCount_Image                               =  46085;
        public const int _ID_RecordCount_LawnSign                            =  46100;
        public const int _ID_RecordCount_Log                                 =  46082;
        public const int _ID_RecordCount_MarketingNotion                     =  46101;
        public const int _ID_RecordCount_Order                               =  52948;
        public const int _ID_RecordCount_OrderLine                           =  52949;
        public const int _ID_RecordCount_OtherHouseholdContr                 =  53766;
        public const int _ID_RecordCount_PledgeContribution                  =  46104;
        public const int _ID_RecordCount_PledgeDetail                        =  46103;
        public const int _ID_RecordCount_PledgeHeader                        =  46102;
        public const int _ID_RecordCount_Poll                                =  46090;
        public const int _ID_RecordCount_PollAnswer                          =  46091;
        public const int _ID_RecordCount_PollQuestion                        =  46092;
        public const int _ID_RecordCount_Quotation                           =  52960;
        public const int _ID_RecordCount_RelationAsObject                    =  46095;
        public const int _ID_RecordCount_RelationAsSubject                   =  46094;
        public const int _ID_RecordCount_SoftCredit                          =  53787;
        public const int _ID_RecordCount_TimeLog                             =  53741;
        public const int _ID_RecordCount_VoterDocument                       =  53506;
        public const int _ID_RecordCount_VoterEvent                          =  46083;
        public const int _ID_RecordCount_VoterHistory                        =  52944;
        public const int _ID_RecordCount_VoterMatch                          =  52950;
        public const int _ID_SalutationName                                  =  46828;
        public const int _ID_Sequence                                        =  48891;
        public const int _ID_SoftCreditTotal                                 =  53793;
        public const int _ID_SoftCreditTotalUser01                           =  53794;
        public const int _ID_SoftCreditTotalUser02                           =  53795;
        public const int _ID_SoftCreditTotalUser03                           =  53796;
        public const int _ID_SoftCreditTotalUser04                           =  53797;

        /// <summary>
        /// Calculated-column codes, built with the same "CL" plus six-digit rule. The trailing
        /// comment on each line gives the identifier it must match.
        /// </summary>
        public const string _CL_AddressCount                                 = "CL005726"; // 5726
        public const string _CL_AddressCountCurrent                          = "CL046449"; // 46449
        public const string _CL_AddressFlagCount_DefaultDisplay              = "CL046450"; // 46450
        public const string _CL_AddressFlagCount_Former                      = "CL046451"; // 46451
        public const string _CL_AddressFlagCount_Mailing                     = "CL046452"; // 46452
        public const string _CL_AddressFlagCount_MainHome                    = "CL046453"; // 46453
        public const string _CL_AddressFlagCount_MainWork                    = "CL046454"; // 46454
        public const string _CL_AddressFlagCount_OtherHome                   = "CL046455"; // 46455
        public const string _CL_AddressFlagCount_OtherWork                   = "CL046456"; // 46456
        public const string _CL_AddressFlagCount_Registration                = "CL046457"; // 46457
        public const string _CL_AdHocDateTime1                               = "CL048250"; // 48250
        public const string _CL_Age                                          = "CL048879"; // 48879
        public const string _CL_AltEmailMessagesOpened                       = "CL046894"; // 46894
        public const string _CL_AltEmailMessagesSent                         = "CL046895"; // 46895
        public const string _CL_AltEmailMessagesSentSinceLastOpen            = "CL046896"; // 46896
        public const string _CL_AppointmentCount                             = "CL050652"; // 50652
        public const string _CL_AttendingEvent                               = "CL045254"; // 45254
        public const string _CL_BuyerCommentFromSalesOrder                   = "CL050588"; // 50588
        public const string _CL_CentralContactId                             = "CL048917"; // 48917
        public const string _CL_ClientContactId                              = "CL048918"; // 48918
        public const string _CL_ContactIdBarCode                             = "CL048880"; // 48880
        public const string _CL_ContributionAverage                          = "CL046414"; // 46414
        public const string _CL_ContributionAverageUser01                    = "CL049041"; // 49041
        public const string _CL_ContributionAverageUser02                    = "CL049042"; // 49042
        public const string _CL_ContributionCount                            = "CL043763"; // 43763
        public const string _CL_ContributionCountAll                         = "CL050650"; // 50650
        public const string _CL_ContributionCountBundlerAll                  = "CL050653"; // 50653
        public const string _CL_ContributionCountCurrentElection             = "CL043766"; // 43766
        public const string _CL_ContributionCountCustom01                    = "CL047951"; // 47951
        public const string _CL_ContributionCountCustom02                    = "CL047952"; // 47952
        public const string _CL_ContributionCountCustom03                    = "CL047953"; // 47953
        public const string _CL_ContributionCountDateRange                   = "CL045284"; // 45284
        public const string _CL_ContributionCountForeign                     = "CL007686"; // 7686
        public const string _CL_ContributionCountFriendAll                   = "CL050654"; // 50654
        public const string _CL_ContributionCountNextElection                = "CL045279"; // 45279
        public const string _CL_ContributionCountPreviousElection            = "CL045281"; // 45281
        public const string _CL_ContributionCountUser01                      = "CL049043"; // 49043
        public const string _CL_ContributionCountUser02                      = "CL049044"; // 49044
        public const string _CL_ContributionFirstAmount                      = "CL046988"; // 46988
        public const string _CL_ContributionFirstAmountUser01                = "CL049049"; // 49049
        public const string _CL_ContributionFirstAmountUser02                = "CL049050"; // 49050
        public const string _CL_ContributionFirstDate                        = "CL046782"; // 46782
        public const string _CL_ContributionFirstDateWithinDateRange         = "CL051413"; // 51413
        public const string _CL_ContributionLastAmount                       = "CL006448"; // 6448
        public const string _CL_ContributionLastAmountForeign                = "CL050448"; // 50448
        public const string _CL_ContributionLastAmountUser01                 = "CL049051"; // 49051
        public const string _CL_ContributionLastAmountUser02                 = "CL049052"; // 49052
        public const string _CL_ContributionLastDate                         = "CL006445"; // 6445
        public const string _CL_ContributionLastDateForeign                  = "CL045593"; // 45593
        public const string _CL_ContributionMax                              = "CL046986"; // 46986
        public const string _CL_ContributionMaxDate                          = "CL054008"; // 54008
        public const string _CL_ContributionMaxForeign                       = "CL050449"; // 50449
        public const string _CL_ContributionMaxUser01                        = "CL049045"; // 49045
        public const string _CL_ContributionMaxUser02                        = "CL049046"; // 49046
        public const string _CL_ContributionMin                              = "CL046987"; // 46987
        public const string _CL_ContributionMinDate                          = "CL054009"; // 54009
        public const string _CL_ContributionMinUser01                        = "CL049047"; // 49047
        public const string _CL_ContributionMinUser02                        = "CL049048"; // 49048
        public const string _CL_ContributionTaxDeductibleDateRange           = "CL049764"; // 49764
        public const string _CL_ContributionTotal                            = "CL043762"; // 43762
        public const string _CL_ContributionTotalAdHoc1                      = "CL047845"; // 47845
        public const string _CL_ContributionTotalAppliedToPledges            = "CL048926"; // 48926
        public const string _CL_ContributionTotalBeforePeriod                = "CL045827"; // 45827
        public const string _CL_ContributionTotalCurrentElection             = "CL043764"; // 43764
        public const string _CL_ContributionTotalCustom01                    = "CL047954"; // 47954
        public const string _CL_ContributionTotalCustom02                    = "CL047955"; // 47955
        public const string _CL_ContributionTotalCustom03                    = "CL047956"; // 47956
        public const string _CL_ContributionTotalDateRange                   = "CL045285"; // 45285
        public const string _CL_ContributionTotalForeign                     = "CL007687"; // 7687
        public const string _CL_ContributionTotalForEvent                    = "CL045250"; // 45250
        public const string _CL_ContributionTotalNextElection                = "CL045280"; // 45280
        public const string _CL_ContributionTotalPreviousElection            = "CL045282"; // 45282
        public const string _CL_ContributionTotalThisPeriod                  = "CL045826"; // 45826
        public const string _CL_ContributionTotalThruPeriodEnd               = "CL045828"; // 45828
        public const string _CL_ContributionTotalUser01                      = "CL049029"; // 49029
        public const string _CL_ContributionTotalUser02                      = "CL049036"; // 49036
        public const string _CL_ContributionTotalUser03                      = "CL049037"; // 49037
        public const string _CL_ContributionTotalUser04                      = "CL049038"; // 49038
        public const string _CL_ContributionTotalUser05                      = "CL049039"; // 49039
        public const string _CL_ContributionTotalUser06                      = "CL049040"; // 49040
        public const string _CL_ContributionTotalUser07                      = "CL052497"; // 52497
        public const string _CL_ContributionTotalUser08                      = "CL052498"; // 52498
        public const string _CL_ContributionTotalUser09                      = "CL052499"; // 52499
        public const string _CL_ContributionTotalUser10                      = "CL052500"; // 52500
        public const string _CL_ContributionTotalUser11                      = "CL052501"; // 52501
        public const string _CL_ContributionTotalUser12                      = "CL052502"; // 52502
        public const string _CL_ContributionTotalUserCashCheckCredit         = "CL052637"; // 52637
        public const string _CL_ContributionTotalYearThruPeriodEnd           = "CL045829"; // 45829
        public const string _CL_ContributionTotalYTD                         = "CL050541"; // 50541
        public const string _CL_ContributorTypeName                          = "CL051367"; // 51367
        public const string _CL_Count                                        = "CL043761"; // 43761
        public const string _CL_DeDupeCount                                  = "CL047388"; // 47388
        public const string _CL_DeDupeStringDerived                          = "CL047789"; // 47789
        public const string _CL_EmailLastOpenedMessageDate                   = "CL046857"; // 46857
        public const string _CL_EmailLastSentMessageDate                     = "CL047770"; // 47770
        public const string _CL_EmailMessagesOpened                          = "CL046852"; // 46852
        public const string _CL_EmailMessagesSent                            = "CL046851"; // 46851
        public const string _CL_EmailMessagesSentSinceLastOpen               = "CL046858"; // 46858
        public const string _CL_EmailOpenRate                                = "CL053116"; // 53116
        public const string _CL_EnvelopeName                                 = "CL046827"; // 46827
        public const string _CL_EventContributionTotal                       = "CL052914"; // 52914
        public const string _CL_FirstLastName                                = "CL043267"; // 43267
        public const string _CL_FriendContributionTotal                      = "CL049768"; // 49768
        public const string _CL_GuaranteeTotal                               = "CL045844"; // 45844
        public const string _CL_GuaranteeTotalBeforePeriod                   = "CL045845"; // 45845
        public const string _CL_GuaranteeTotalThisPeriod                     = "CL045846"; // 45846
        public const string _CL_GuaranteeTotalThruPeriodEnd                  = "CL045847"; // 45847
        public const string _CL_GuaranteeTotalYearThruPeriodEnd              = "CL045848"; // 45848
        public const string _CL_HasVoted                                     = "CL052387"; // 52387
        public const string _CL_HouseholdContributionTotal                   = "CL053806"; // 53806
        public const string _CL_IncludeFlag                                  = "CL043224"; // 43224
        public const string _CL_IsHouseholdMember1                           = "CL008494"; // 8494
        public const string _CL_IsHouseholdMember2                           = "CL008516"; // 8516
        public const string _CL_LastFirstMiddleName                          = "CL043299"; // 43299
        public const string _CL_LawnSign                                     = "CL043824"; // 43824
        public const string _CL_LawnSignCount                                = "CL048889"; // 48889
        public const string _CL_Legacy_ContributionTotalSoftCredit           = "CL050151"; // 50151
        public const string _CL_LogCount                                     = "CL050656"; // 50656
        public const string _CL_LogLastDate                                  = "CL047703"; // 47703
        public const string _CL_MembershipDuration                           = "CL053292"; // 53292
        public const string _CL_MembershipExpirationDate                     = "CL052534"; // 52534
        public const string _CL_MembershipProductDescription                 = "CL052541"; // 52541
        public const string _CL_MembershipProductId                          = "CL052542"; // 52542
        public const string _CL_MembershipSinceDate                          = "CL053036"; // 53036
        public const string _CL_MembershipStartDate                          = "CL052540"; // 52540
        public const string _CL_MonContributions                             = "CL045915"; // 45915
        public const string _CL_MonContributions_Count                       = "CL052155"; // 52155
        public const string _CL_MonContributions_Max                         = "CL052332"; // 52332
        public const string _CL_MonContributionsBeforePeriod                 = "CL045916"; // 45916
        public const string _CL_MonContributionsDateOfMaxPmt                 = "CL052373"; // 52373
        public const string _CL_MonContributionsDateRange                    = "CL046849"; // 46849
        public const string _CL_MonContributionsFirstAmount                  = "CL052372"; // 52372
        public const string _CL_MonContributionsFirstDate                    = "CL052371"; // 52371
        public const string _CL_MonContributionsLastAmount                   = "CL052334"; // 52334
        public const string _CL_MonContributionsLastDate                     = "CL052333"; // 52333
        public const string _CL_MonContributionsThisPeriod                   = "CL045917"; // 45917
        public const string _CL_MonContributionsThruPeriodEnd                = "CL045918"; // 45918
        public const string _CL_MonContributionsYearThruPeriodEnd            = "CL045919"; // 45919
        public const string _CL_MostRecentNote                               = "CL046638"; // 46638
        public const string _CL_MostRecentSignUpComment                      = "CL047924"; // 47924
        public const string _CL_NonMonContributions                          = "CL045920"; // 45920
        public const string _CL_NonMonContributions_Count                    = "CL052156"; // 52156
        public const string _CL_NonMonContributionsBeforePeriod              = "CL045921"; // 45921
        public const string _CL_NonMonContributionsDateRange                 = "CL046850"; // 46850
        public const string _CL_NonMonContributionsThisPeriod                = "CL045922"; // 45922
        public const string _CL_NonMonContributionsThruPeriodEnd             = "CL045923"; // 45923
        public const string _CL_NonMonContributionsYearThruPeriodEnd         = "CL045924"; // 45924
        public const string _CL_OrderTotal                                   = "CL056421"; // 56421
        public const string _CL_OrderTotalPaid                               = "CL056423"; // 56423
        public const string _CL_OrderTotalUnpaid                             = "CL056424"; // 56424
        public const string _CL_OtherHouseholdContributionTotal              = "CL053807"; // 53807
        public const string _CL_PledgeLastPaymentAmount                      = "CL050593"; // 50593
        public const string _CL_PledgeLastPaymentDueDate                     = "CL050592"; // 50592
        public const string _CL_PledgeOpenTotal                              = "CL045941"; // 45941
        public const string _CL_PledgeTotal                                  = "CL045251"; // 45251
        public const string _CL_PledgeTotalForEvent                          = "CL045253"; // 45253
        public const string _CL_PledgeTotalWrittenOff                        = "CL048925"; // 48925
        public const string _CL_RandomNumber                                 = "CL050016"; // 50016
        public const string _CL_RecordCount_Address                          = "CL046079"; // 46079
        public const string _CL_RecordCount_AttributeAssignment              = "CL046080"; // 46080
        public const string _CL_RecordCount_ClientSession                    = "CL053630"; // 53630
        public const string _CL_RecordCount_CompletedDemo                    = "CL053809"; // 53809
        public const string _CL_RecordCount_Contribution                     = "CL046081"; // 46081
        public const string _CL_RecordCount_Demo                             = "CL052959"; // 52959
        public const string _CL_RecordCount_EmailClickedLink                 = "CL052946"; // 52946
        public const string _CL_RecordCount_EmailMessage                     = "CL052945"; // 52945
        public const string _CL_RecordCount_EventTicket                      = "CL052947"; // 52947
        public const string _CL_RecordCount_Image                            = "CL046085"; // 46085
        public const string _CL_RecordCount_LawnSign                         = "CL046100"; // 46100
        public const string _CL_RecordCount_Log                              = "CL046082"; // 46082
        public const string _CL_RecordCount_MarketingNotion                  = "CL046101"; // 46101
        public const string _CL_RecordCount_Order                            = "CL052948"; // 52948
        public const string _CL_RecordCount_OrderLine                        = "CL052949"; // 52949
        public const string _CL_RecordCount_OtherHouseholdContr              = "CL053766"; // 53766
        public const string _CL_RecordCount_PledgeContribution               = "CL046104"; // 46104
        public const string _CL_RecordCount_PledgeDetail                     = "CL046103"; // 46103
        public const string _CL_RecordCount_PledgeHeader                     = "CL046102"; // 46102
        public const string _CL_RecordCount_Poll                             = "CL046090"; // 46090
        public const string _CL_RecordCount_PollAnswer                       = "CL046091"; // 46091
        public const string _CL_RecordCount_PollQuestion                     = "CL046092"; // 46092
        public const string _CL_RecordCount_Quotation                        = "CL052960"; // 52960
        public const string _CL_RecordCount_RelationAsObject                 = "CL046095"; // 46095
        public const string _CL_RecordCount_RelationAsSubject                = "CL046094"; // 46094
        public const string _CL_RecordCount_SoftCredit                       = "CL053787"; // 53787
        public const string _CL_RecordCount_TimeLog                          = "CL053741"; // 53741
        public const string _CL_RecordCount_VoterDocument                    = "CL053506"; // 53506
        public const string _CL_RecordCount_VoterEvent                       = "CL046083"; // 46083
        public const string _CL_RecordCount_VoterHistory                     = "CL052944"; // 52944
        public const string _CL_RecordCount_VoterMatch                       = "CL052950"; // 52950
        public const string _CL_SalutationName                               = "CL046828"; // 46828
        public const string _CL_Sequence                                     = "CL048891"; // 48891
        public const string _CL_SoftCreditTotal                              = "CL053793"; // 53793
        public const string _CL_SoftCreditTotalUser01                        = "CL053794"; // 53794
        public const string _CL_SoftCreditTotalUser02                        = "CL053795"; // 53795
        public const string _CL_SoftCreditTotalUser03                        = "CL053796"; // 53796
        public const string _CL_SoftCreditTotalUser04                        = "CL053797"; // 53797
    }
}
