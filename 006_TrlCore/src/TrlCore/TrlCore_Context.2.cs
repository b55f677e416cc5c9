/*
 * Declares shared enums, string-constant classes and delegates used across TrlCore, with no logic
 * of their own. Several enums reuse the same numbers, and some constant values differ from their
 * names, so always go by the value.
 */
using System.Data.SqlClient;
using System.Runtime.Versioning;

namespace TrlCore
{
    /// <summary>
    /// Values run from 1 to 10 in declaration order with no zero member, so
    /// default(FecCommitteeType) is not a named value.
    /// </summary>
    public enum FecCommitteeType
    {
        PrincipalCampaignCommittee = 1,
        NonPrincipalAuthorizedCommittee = 2,
        NonAuthorizedSingleCandidateCommittee = 3,
        PartyCommittee = 4,
        SeparateSegregatedFund = 5,
        MultipleFederalCandidatesCommittee = 6,
        SuperPac = 7,
        HybridPac = 8,
        JointFundraisingRepresentativeAtLeastOneAuthorized = 9,
        JointFundraisingRepresentativeNoneAuthorized = 10,
    }

    /// <summary>
    /// Each value is the major version times 100 plus the minor: Version_8_5 is 8 × 100 + 5 = 805
    /// and Version_6_4 is 604, so comparing values orders the versions.
    /// </summary>
    public enum FecFormatEnum
    {
        Version_6_4 = 604,
        Version_8_0 = 800,
        Version_8_1 = 801,
        Version_8_2 = 802,
        Version_8_3 = 803,
        Version_8_4 = 804,
        Version_8_5 = 805,
    }

    /// <summary>
    /// Values are not in declaration order, and several match ImportJobStatus: Processed 51316,
    /// Processing 51315, Cancelled 55310, and Paused through Submitting 55312 to 55316. Generated
    /// here shares 55311 with ImportJobStatus.Completed, while Completed here is 83203.
    /// </summary>
    public enum FecReportStatus
    {
        Processed = 51316,
        Processing = 51315,
        Cancelled = 55310,
        Generated = 55311,
        Filed = 57773,
        Paused = 55312,
        Queued = 55313,
        Releasing = 55314,
        Running = 55315,
        Submitting = 55316,
        Completed = 83203,
        Submitted = 83204
    }

    /// <summary>
    /// Uploading 51313 and Uploaded 51314 sit just below Processing and Processed, while
    /// Translating and Aborted use the separate 83520 range.
    /// </summary>
    public enum ImportJobStatus
    {
        Processed = 51316,
        Processing = 51315,
        Uploaded = 51314,
        Uploading = 51313,
        Cancelled = 55310,
        Completed = 55311,
        Paused = 55312,
        Queued = 55313,
        Releasing = 55314,
        Running = 55315,
        Submitting = 55316,
        Translating = 83520,
        Aborted = 83521
    }
   /// <summary>
   /// Shares 1 to 3 with JobQueueRequest, which adds Checkpoint = 4, so casting between the two by
   /// number keeps Cancel, Pause and Resume aligned.
   /// </summary>
   public enum ImportRunRequest
   {
      Cancel = 1,
      Pause = 2,
      Resume = 3
   }

   /// <summary>
   /// Its numbers differ from ImportJobStatus even for the same names, such as Cancelled 55292 here
   /// against 55310 there, so the two cannot be converted by casting.
   /// </summary>
   public enum ImportRunStatus
   {
      Cancelled = 55292,
      Completed = 55293,
      Paused = 55291,
      Queued = 55288,
      Releasing = 55289,
      Running = 55290,
      Submitting = 55298,
      Rejected = 83517,
      Processing = 83518,
      Submitted = 83519
   }

    public enum JobQueueRequest
    {
        Cancel = 1,
        Pause = 2,
        Resume = 3,
        Checkpoint = 4
    }

    /// <summary>
    /// Completed = 6 and Complete = 83506 are separate members with different values.
    /// </summary>
    public enum JobQueueStatus
    {
        Queued = 1,
        Releasing = 2,
        Running = 3,
        Paused = 4,
        Cancelled = 5,
        Completed = 6,
        AwaitingReview = 7,
        Complete = 83506
    }

    /// <summary>
    /// Values are grouped by range rather than by declaration order. Imports and the address merge
    /// use 1 to 4, contact merges use 101 to 109, database jobs use 200 and 201, and the report
    /// uses 300. The background jobs use 83507 to 83509.
    /// </summary>
    public enum JobQueueType
    {
        CreateDatabase = 200,
        GenerateFecReport = 300,
        Import_Address = 4,
        Import_Contact = 1,
        Import_Contribution = 2,
        Merge_Address = 3,
        Merge_Contact_ByEmail = 101,
        Merge_Contact_ByEmployeeId = 102,
        Merge_Contact_ByNameAndHomeAddress = 103,
        Merge_Contact_ByNameAndWorkAddress = 104,
        Merge_Contact_ByCellPhone = 105,
        Merge_Contact_ByHomePhone = 106,
        Merge_Contact_ByPhone = 109,
        Merge_Contact_BySOSNumber = 107,
        Merge_Contact_ByUser001 = 108,
        ProvisionDatabase = 201,
        BgContactMerge = 83507,
        BgImportCivicHQ = 83508,
        BgImportCHQSupporter = 83509
    }

   /// <summary>
   /// Contribution and pledge parameters are keyed by coded strings, while lawn-sign parameters use
   /// their plain field names as keys.
   /// </summary>
   public static class TrlCore_ApiParm
   {
      public const string CreateContr_Amount = "AP053599";
      public const string CreateContr_AmountTaxDeductible = "AP053605";
      public const string CreateContr_BatchCode = "AP053608";
      public const string CreateContr_CheckNumber = "AP053604";
      public const string CreateContr_ContactId = "AP053600";
      public const string CreateContr_Date = "AP053601";
      public const string CreateContr_EventId = "AP053602";
      public const string CreateContr_MemoText = "AP053606";
      public const string CreateContr_PaymentMethodId = "AP053603";
      
      public const string CreateLawnSign_ContactId = "ContactId";
      public const string CreateLawnSign_Street = "Street";
      public const string CreateLawnSign_Street2 = "Street2";
      public const string CreateLawnSign_Street3 = "Street3";
      public const string CreateLawnSign_City = "City";
      public const string CreateLawnSign_State = "State";
      public const string CreateLawnSign_ZipCode = "ZipCode";
      public const string CreateLawnSign_NationCode = "NationCode";
      public const string CreateLawnSign_SignTypeId = "SignTypeId";
      public const string CreateLawnSign_Status = "Status";
      public const string CreateLawnSign_Quantity = "Quantity";
      public const string CreateLawnSign_Note = "Note";
      
      public const string CreatePledge_Amount = "AP053589";
      public const string CreatePledge_ContactId = "AP053586";
      public const string CreatePledge_DateDue = "AP053588";
      public const string CreatePledge_EventId = "AP053594";
      public const string CreatePledge_IsRecurring = "AP053587";
      public const string CreatePledge_Note = "AP053595";
      public const string CreatePledge_NumberPayments = "AP053593";
      public const string CreatePledge_RecurrencePattern = "AP053591";
      public const string CreatePledge_RecurringAmount = "AP053590";
      public const string CreatePledge_StartDate = "AP053592";
   }
   /// <summary>
   /// Request codes use the same coded form as TrlCore_ApiParm. CreateContribution's code comes
   /// just before the CreateContr_ parameter codes, and CreatePledge's just before the
   /// CreatePledge_ ones.
   /// </summary>
   public static class TrlCore_ApiRequest
   {
      public const string CreateContribution = "AP053598";
      public const string CreateLawnSign = "AP056341";
      public const string CreatePledge = "AP053585";
      public const string SendTemplatedEmail = "AP053519";

   }
   public static class TrlCore_ApplProp
   {
      public const string BccEmailAddress = "AP053526";
      public const string CcEmailAddress = "AP053525";
      public const string DatabaseName = "AP053444";
      public const string EmailTemplateId = "AP053518";
      public const string FromEmailAddress = "AP053520";
      public const string LastPhotoName = "AP053529";
      public const string MaxDownloadCount = "AP053819";
      public const string Password = "AP053446";
      public const string PhotoSize = "AP053513";
      /// <summary>
      /// The four PhotoSize_ values are plain lowercase words, unlike the coded keys around them.
      /// </summary>
      public const string PhotoSize_Full = "full";
      public const string PhotoSize_Large = "large";
      public const string PhotoSize_Medium = "medium";
      public const string PhotoSize_Small = "small";
      public const string ShowDateInCanvassList = "AP053820";
      public const string ShowExperimentalSpeech = "AP053821";
      public const string ShowSql = "AP053822";
      public const string UserID = "AP053445";
   }
   public static class TrlCore_ApplyToTypeDescription
   {
      public const string Contact = "Contact";
      public const string Donor = "Donor";
      public const string Voter = "Voter";
   }
   public static class TrlCore_Array
   {
      public const string DonorTicks = "ARRAY048185";
      public const string VancoHolidays = "ARRAY052401";
   }
   public static class TrlCore_CountryCode
   {
      /// <summary>
      /// Two-letter ISO 3166 country codes.
      /// </summary>
      public const string Canada = "CA";
      public const string UnitedStates = "US";
   }
   /// <summary>
   /// Constant names and values do not always match: TrailBlazer_FECContributions holds
   /// "FECContributions", and the multiword states hold underscored values, such as
   /// "TrailBlazer_USA_New_Jersey" for TrailBlazer_USA_NewJersey.
   /// </summary>
   public static class TrlCore_DatabaseName
   {
      public const string PrineFen_PAC = "PrineFen_PAC";
      public const string License = "License";
      public const string TrailBlazer_FECContributions = "FECContributions";
      public const string TrailBlazer_USA_Alaska = "TrailBlazer_USA_Alaska";
      public const string TrailBlazer_USA_Arkansas = "TrailBlazer_USA_Arkansas";
      public const string TrailBlazer_USA_Colorado = "TrailBlazer_USA_Colorado";
      public const string TrailBlazer_USA_CommonResources = "TrailBlazer_USA_CommonResources";
      public const string TrailBlazer_USA_DC = "TrailBlazer_USA_DC";
      public const string TrailBlazer_USA_Florida = "TrailBlazer_USA_Florida";
      public const string TrailBlazer_USA_Idaho = "TrailBlazer_USA_Idaho";
      public const string TrailBlazer_USA_Indiana = "TrailBlazer_USA_Indiana";
      public const string TrailBlazer_USA_Louisiana = "TrailBlazer_USA_Louisiana";
      public const string TrailBlazer_USA_Michigan = "TrailBlazer_USA_Michigan";
      public const string TrailBlazer_USA_Minnesota = "TrailBlazer_USA_Minnesota";
      public const string TrailBlazer_USA_Missouri = "TrailBlazer_USA_Missouri";
      public const string TrailBlazer_USA_Mississippi = "TrailBlazer_USA_Mississippi";
      public const string TrailBlazer_USA_NewJersey = "TrailBlazer_USA_New_Jersey";
      public const string TrailBlazer_USA_NewYork = "TrailBlazer_USA_New_York";
      public const string TrailBlazer_USA_NorthCarolina = "TrailBlazer_USA_North_Carolina";
      public const string TrailBlazer_USA_Ohio = "TrailBlazer_USA_Ohio";
      public const string TrailBlazer_USA_Oklahoma = "TrailBlazer_USA_Oklahoma";
      public const string TrailBlazer_USA_RhodeIsland = "TrailBlazer_USA_Rhode_Island";
      public const string TrailBlazer_USA_Vermont = "TrailBlazer_USA_Vermont";
      public const string TrailBlazer_USA_Washington = "TrailBlazer_USA_Washington";
   }
   /// <summary>
   /// No member is 0, so an uninitialised field of this type holds a value with no name.
   /// </summary>
   public enum TrlCore_Enum_AccountType
   {
      CreditCard = 4,
      MoneyMarketFund = 3,
      RegularChecking = 1,
      RegularSavings = 2
   }
   public enum TrlCore_Enum_AddrStatus
   {
      AlternateDoNotUse = 2,
      Current = 1,
      Previous = 3
   }
   /// <summary>
   /// SpecifiedInFileColumn is 0, so default(TrlCore_Enum_AddrType) and any uninitialised field of
   /// this type select it.
   /// </summary>
   public enum TrlCore_Enum_AddrType
   {
      Commercial = 2,
      Other = 3,
      Residential = 1,
      SpecifiedInFileColumn = 0
   }
   /// <summary>
   /// None is 0 and therefore the default, while the other two members carry large codes.
   /// </summary>
   public enum TrlCore_Enum_AddressConformMethod
   {
      CompassDirLeft = 46639,
      None = 0,
      Standard = 46063
   }

   /// <summary>
   /// All three import delegates take the open connection, a target table wrapper and the import
   /// table wrapper, and return a bool. They differ only in the target table type.
   /// </summary>
   public delegate bool TrlCore_Delegate_ImportDetail_Election(ExtCore.ExtCore_SqlConn sqlconn, TrlCore_SqlTable_VoterElection sqlvoterelection, TrlCore_SqlTable_Voter_Import sqlvoter_import);
   public delegate bool TrlCore_Delegate_ImportDetail_Payee(ExtCore.ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Payee sqlpayee, TrlCore_SqlTable_Voter_Import sqlvoter_import);
   public delegate bool TrlCore_Delegate_ImportDetail_Voter(ExtCore.ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_Voter_Import sqlvoter_import);

   /// <summary>
   /// Values are the strings "1" and "0", not numbers or bools.
   /// </summary>
   public static class TrlCore_Disclosure_ExpRefType
   {
      public const string Monetary = "1";
      public const string NonMonetary = "0";
   }
}
