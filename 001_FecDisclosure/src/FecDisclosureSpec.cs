/*
 * Holds the settings for one FEC disclosure run. These are the chosen committee, election and
 * report type, each kept as a text, code and id trio, along with election-type checkboxes,
 * itemization thresholds, balances, period and election dates, amendment details, Form 1 change
 * flags and a Form 99 screen reference. Every value is a public property that callers read and
 * write directly. The constructor is the only code here: it stores the context and loads elections
 * through it before any property is used.
 */
using System;


namespace FecDisclosure
   {
   public class FecDisclosureSpec
      {
      #region Declarations

      /// <summary>
      /// Assigned once by the constructor but left public and writable, so the context can be
      /// replaced later without reloading elections.
      /// </summary>
      public TrlCore.TrlCore_Context context;

      public bool boolCancel { get; set; } = false;

      public bool FECHideMemosIfPayeeUnderItemizedLevel { get; set; } = false;

      /// <summary>
      /// Both thresholds start at 200. FecRequest declares its own pair with the same default, so
      /// changing these does not change a request's values.
      /// </summary>
      public decimal FECContributionItemizedLevel { get; set; } = 200;

      public decimal FECExpenseItemizedLevel { get; set; } = 200;

      public decimal decBeginBalance { get; set; }

      public decimal decBeginCycleBalance { get; set; }

      public decimal decEndBalance { get; set; }


      public bool ctlAmendment_Checked { get; set; } = false;

      public bool ctlCmmtAddressChanged_Checked { get; set; } = false;

      public bool ctlGeneral_Checked { get; set; } = false;

      public bool ctlPrimary_Checked { get; set; } = false;

      public bool ctlRunoff_Checked { get; set; } = false;

      public bool ctlSpecial_Checked { get; set; } = false;

      public bool ctlSuppressElection_Checked { get; set; } = false;

      public bool ctlOutOfStateCheckbox_Checked { get; set; } = false;


      public string ctlCommittee_Text { get; set; } = null;

      public int ctlCommittee_Id { get; set; }


      public string ctlElection_Text { get; set; } = null;

      public string ctlElection_Code { get; set; } = null;

      public int ctlElection_Id { get; set; }


      public string ctlReportType_Text { get; set; } = null;

      public string ctlReportType_Code { get; set; } = null;

      public int ctlReportType_Id { get; set; }


      /// <summary>
      /// Nullable, so an amount that was never supplied (null) stays distinct from an entered 0.
      /// </summary>
      public Decimal? ctlBeginningCash_Data { get; set; } = null;

      public Decimal? ctlCycleStartBalance_Data { get; set; } = null;

      public Decimal? ctlEndingCash_Data { get; set; } = null;

      public Decimal? ctlScheduleH4AllocatedActivCycleToDateLastPer_Data { get; set; } = null;

      /// <summary>
      /// None of the DateTime properties has an initializer, so each reads as DateTime.MinValue
      /// until it is set.
      /// </summary>
      public System.DateTime PeriodBeginDate {get; set;}
   
      public System.DateTime PeriodEndDate { get; set; }

      public System.DateTime CycleBeginDate { get; set; }

      public System.DateTime OutofStateElectionDate { get; set; }

      public System.DateTime PostElectionEndDate { get; set; }

      public System.DateTime PostElectionBeginDate { get; set; }


      public System.DateTime SignatureDate { get; set; }

      public string ctlAmendmentID_Text { get; set; }

      public string ctlAmendmentNum_Text { get; set; }

      public string ctlOutofStateText_Text { get; set; }


      public bool Form1CmmtEmailChanged {get; set; } = false;

      public bool Form1CmmtIsLobbyistRegistrantPAC {get; set; } = false;
      
      public bool Form1CmmtNameChanged {get; set; } = false;

      public bool Form1CmmtWebsiteChanged {get; set; } = false; 

      public System.DateTime Form1DateEffective { get; set; }


      public TrlDesk_Compact_Disclosure_FEC_F99 frmForm99 { get; set; } = null;

      #endregion


      #region Constructors

      public FecDisclosureSpec(TrlCore.TrlCore_Context context)
         {
         this.context = context;

         // Runs inside the constructor, so building a spec always triggers an election load; a
         // null context throws NullReferenceException here, after the field was already assigned.
         context.global.GetElections();
         }

      #endregion
      }
   }
