/*
 * Carries the parameters of one FEC request as public fields: checkbox flags, integer ids for
 * committee, election and report type, period and signature dates, and amendment and out-of-state
 * strings. The constructor stores only the context, so FecResult and every other field keep their
 * defaults (null, false, 0, DateTime.MinValue) until the caller fills them. Both itemization
 * thresholds default to 200.
 */
using System;


namespace FecDisclosure
   {
   public class FecRequest
      {
      public TrlCore.TrlCore_Context context;

      public FecResult FecResult;

      public bool ctlAmendment;

      public bool ctlCmmtAddressChanged;

      public bool ctlGeneral;

      public bool ctlPrimary;

      public bool ctlRunoff;

      public bool ctlSpecial;

      public bool ctlSuppressElection;

      public bool ctlOutOfStateCheckbox;

      public int ctlCommittee;

      public int ctlElection;

      public int ctlReportType;
      
      public System.DateTime ctlBeginPeriod;

      public System.DateTime ctlEndPeriod;

      public System.DateTime ctlSignatureDate;

      public System.DateTime ctlOutofStateElectionDate;

      public string ctlAmendmentID;

      public string ctlAmendmentNum;

      public string ctlOutofStateText;

      public string strCode;

      public decimal FECContributionItemizedLevel = 200;

      public decimal FECExpenseItemizedLevel = 200;

      public FecRequest(TrlCore.TrlCore_Context context)
         {
         this.context = context;
         }
      }
   }
