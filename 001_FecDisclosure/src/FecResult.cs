/*
 * Holds the table objects for each FEC form and schedule and collects warnings as rows in a
 * virtual error table. All tables are built against the one context passed to the constructor. The
 * public AddWarning overloads take a record (voter, lender, payee, payer, transferee, committee or
 * candidate) and pass its key column to the private overload. That overload checks the column is
 * an identity, then writes a numbered row holding the owning table id, row id, source, code and
 * message. Warnings are numbered per instance, starting at 1.
 */
namespace FecDisclosure
   {
   public class FecResult
      {
      public TrlCore.TrlCore_Context context;


      #region Continue-Existing Datapoints

      /// <summary>
      /// All form and schedule tables are private except sqlscha and sqlschc, which are public
      /// properties that outside code can reach.
      /// </summary>
      private TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport {get; set;}

      private TrlCore.TrlCore_SqlTable_FEC_Form1 sqlform1 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form1S sqlform1S { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form2 sqlform2 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form24 sqlform24 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form2S sqlform2S { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form3 sqlform3 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form3L sqlform3L { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form3S sqlform3S { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form3X sqlform3x { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form6 sqlform6 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form65 sqlform65 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form8 sqlform8 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form8II sqlform8II { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form8III sqlform8III { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_Form99 sqlform99 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_FormHdr sqlformhdr { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_FormText sqlformtext { get; set; }

      public TrlCore.TrlCore_SqlTable_FEC_ScheduleA sqlscha {get; set;}

      private TrlCore.TrlCore_SqlTable_FEC_ScheduleB sqlschb { get; set; }

      public TrlCore.TrlCore_SqlTable_FEC_ScheduleC sqlschc { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_ScheduleC1 sqlschc1 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_ScheduleC2 sqlschc2 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_ScheduleD sqlschd { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_ScheduleE sqlsche { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_ScheduleH1 sqlschh1 { get; set; }

      private TrlCore.TrlCore_SqlTable_FEC_ScheduleH4 sqlschh4 { get; set; }

      private TrlCore.TrlCore_SqlTable_FecErrorLog sqlFecErrorLog { get; set; }

      private TrlCore.TrlCore_SqlTable_FecMessage sqlFecMessage { get; set; }

      #endregion


      /// <summary>
      /// Per-instance warning counter, never reset. It is incremented before use, so the first
      /// warning gets AutoId 1.
      /// </summary>
      private int intwarningId;

      public ExtCore.ExtCore_IProgress progress;

      /// <summary>
      /// A single table object reused for every warning; each AddWarning call reinitializes it and
      /// then adds one row from it.
      /// </summary>
      private TrlCore.TrlCore_SqlTable_VirtualError sqlWarnings;


      public FecResult(TrlCore.TrlCore_Context context)
         {
         this.context = context;

         // Every table is created up front, whether or not a given report uses it. Form tables are
         // built with the two-argument constructor.
         sqldisclosurereport = new TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report(context, true);
         sqlform1 = new TrlCore.TrlCore_SqlTable_FEC_Form1(context, true);
         sqlform1S = new TrlCore.TrlCore_SqlTable_FEC_Form1S(context, true);
         sqlform2 = new TrlCore.TrlCore_SqlTable_FEC_Form2(context, true);
         sqlform24 = new TrlCore.TrlCore_SqlTable_FEC_Form24(context, true);
         sqlform2S = new TrlCore.TrlCore_SqlTable_FEC_Form2S(context, true);
         sqlform3 = new TrlCore.TrlCore_SqlTable_FEC_Form3(context, true);
         sqlform3S = new TrlCore.TrlCore_SqlTable_FEC_Form3S(context, true);
         sqlform3L = new TrlCore.TrlCore_SqlTable_FEC_Form3L(context, true);
         sqlform3x = new TrlCore.TrlCore_SqlTable_FEC_Form3X(context, true);
         sqlform6 = new TrlCore.TrlCore_SqlTable_FEC_Form6(context, true);
         sqlform65 = new TrlCore.TrlCore_SqlTable_FEC_Form65(context, true);
         sqlform8 = new TrlCore.TrlCore_SqlTable_FEC_Form8(context, true);
         sqlform8II = new TrlCore.TrlCore_SqlTable_FEC_Form8II(context, true);
         sqlform8III = new TrlCore.TrlCore_SqlTable_FEC_Form8III(context, true);
         sqlform99 = new TrlCore.TrlCore_SqlTable_FEC_Form99(context, true);
         sqlformhdr = new TrlCore.TrlCore_SqlTable_FEC_FormHdr(context, true);
         sqlformtext = new TrlCore.TrlCore_SqlTable_FEC_FormText(context, true);

         // Schedules A through H1 use the one-argument constructor. Only H4 among the schedules
         // passes the extra true argument.
         sqlscha = new TrlCore.TrlCore_SqlTable_FEC_ScheduleA(context);
         sqlschb = new TrlCore.TrlCore_SqlTable_FEC_ScheduleB(context);
         sqlschc = new TrlCore.TrlCore_SqlTable_FEC_ScheduleC(context);
         sqlschc1 = new TrlCore.TrlCore_SqlTable_FEC_ScheduleC1(context);
         sqlschc2 = new TrlCore.TrlCore_SqlTable_FEC_ScheduleC2(context);
         sqlschd = new TrlCore.TrlCore_SqlTable_FEC_ScheduleD(context);
         sqlsche = new TrlCore.TrlCore_SqlTable_FEC_ScheduleE(context);
         sqlschh1 = new TrlCore.TrlCore_SqlTable_FEC_ScheduleH1(context);
         sqlschh4 = new TrlCore.TrlCore_SqlTable_FEC_ScheduleH4(context, true);

         sqlFecErrorLog = new TrlCore.TrlCore_SqlTable_FecErrorLog(context, true);

         sqlFecMessage = new TrlCore.TrlCore_SqlTable_FecMessage(context, true);

         sqlWarnings = new TrlCore.TrlCore_SqlTable_VirtualError(context, true);
         }


      /// <summary>
      /// Each record overload passes the record's key column to the private overload. Passing a
      /// null record throws NullReferenceException here, before any warning number is used.
      /// </summary>
      public void AddWarning(string strSource, string strCode, string strMessage, TrlCore.TrlCore_SqlTable_Voter sqlvoter)
         {
         AddWarning(strSource, strCode, strMessage, sqlvoter.ContactId);
         }

      public void AddWarning(string strSource, string strCode, string strMessage, TrlCore.TrlCore_SqlTable_Lender sqllender)
         {
         AddWarning(strSource, strCode, strMessage, sqllender.LenderId);
         }

      public void AddWarning(string strSource, string strCode, string strMessage, TrlCore.TrlCore_SqlTable_Payee sqlpayee)
         {
         AddWarning(strSource, strCode, strMessage, sqlpayee.PayeeId);
         }

      public void AddWarning(string strSource, string strCode, string strMessage, TrlCore.TrlCore_SqlTable_Payer sqlpayer)
         {
         AddWarning(strSource, strCode, strMessage, sqlpayer.PayerId);
         }

      public void AddWarning(string strSource, string strCode, string strMessage, TrlCore.TrlCore_SqlTable_Transferee sqlTransferee)
         {
         AddWarning(strSource, strCode, strMessage, sqlTransferee.TransfereeId);
         }

      public void AddWarning(string strSource, string strCode, string strMessage, TrlCore.TrlCore_SqlTable_Committee sqlcommittee)
         {
         AddWarning(strSource, strCode, strMessage, sqlcommittee.CommitteeId);
         }

      public void AddWarning(string strSource, string strCode, string strMessage, TrlCore.TrlCore_SqlTable_Candidate sqlcandidate)
         {
         // Candidates are keyed by CandidateXId, not by a column named CandidateId.
         AddWarning(strSource, strCode, strMessage, sqlcandidate.CandidateXId);
         }

      /// <summary>
      /// The cast to ExtCore_DescInteger picks the private overload. A bare null would be ambiguous
      /// among the seven public record-type overloads.
      /// </summary>
      public void AddWarning(string strSource, string strCode, string strMessage)
         {
         AddWarning(strSource, strCode, strMessage, (ExtCore.ExtCore_DescInteger)null);
         }

      private void AddWarning(string strSource, string strCode, string strMessage, ExtCore.ExtCore_DescInteger descint)
         {
         // Zero in both values means the warning refers to no record.
         int intTableId = 0;
         int intId = 0;

         // The cast to object makes this a plain reference check, so any == operator defined on
         // ExtCore_DescInteger is bypassed.
         if ((object)descint != null)
            {
            // Any Identity value other than true throws before the counter is incremented, so a
            // rejected column uses up no warning number and adds no row.
            if (descint.Identity != true)
               {
               throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecResult.cs", "AddWarning", 167);
               }

            intTableId = descint.OwnerTable.TableId;
            intId = descint.Data;
            }

         // Incremented for every warning that gets this far, with or without a record. For
         // example, three calls give AutoId 1, 2 and 3.
         intwarningId++;

         // Must run before the assignments below, which fill the row that CreateDataRow then adds.
         sqlWarnings.SqlInitialize();

         // A record whose key Data is 0 gets no back reference and is stored like a general
         // warning. Its table id is also dropped, even though it was read above.
         if (intId != 0)
            {
            sqlWarnings.IdentityValue.Data = intId;
            sqlWarnings.BackReferenceTableId.Data = intTableId;
            }

         sqlWarnings.AutoId.Data = intwarningId;
         sqlWarnings.SourceLocation.Text = strSource;
         sqlWarnings.DescriptionCode.Text = strCode;
         sqlWarnings.DescriptionFull.Text = strMessage;

         // Adds exactly one row for each AddWarning call that gets past the identity check.
         sqlWarnings.CreateDataRow();
         }
      }
   }
