/*
 * Deletes one contact (voter) and the records tied to it, after first checking that nothing
 * blocking remains. PrepareTables builds the table objects and the columns they select, and Read
 * loads the voter with its household and user joins plus every table whose rows decide whether the
 * delete may go ahead. Delete_ById calls Read and refuses, returning false, if blocking rows exist
 * or the user declines to drop poll data. It then locks the voter and calls Delete_Exec.
 * Delete_Exec turns the loaded keys into a single batch of updates and deletes, sent in one
 * ExecuteNonQuery. The table objects and the two poll flags are instance state, so one instance
 * keeps its prepared tables and its poll answer across calls.
 */
using System;
using System.Data;
using System.Linq;
using ExtCore;
using System.Text;
using System.Runtime.ExceptionServices;

namespace TrlCore
   {
   public class TrlCore_VoterDelete  //  @cmember Delete a voter and all their related records.
      {//-------------------------------------------------------------------------------------------
      //  Calling procedures are responsible for checking that no live data exists for a contact
      //  See TrlCore_SqlTable_Voter.Exists_LiveData_DeleteContact

      public TrlCore_Context context;  //  @cfield TrlCore_Context
      //-------------------------------------------------------------------------------------------
      //  Table references.
      public ExtCore_SqlTable_UserAttributeAssignment  sqluserattributeassignment;
      public TrlCore_SqlTable_FecFile               sqlfecfile;
      public TrlCore_SqlTable_Organization          sqlorganization;
      public TrlCore_SqlTable_Appointment           sqlappointment;
      public TrlCore_SqlTable_Committee             sqlcommittee;
      public TrlCore_SqlTable_Contribution          sqlcontribution;
      /// <summary>
      /// A second Contribution table used to find contributions where this voter is the bundler
      /// rather than the contributor.
      /// </summary>
      public TrlCore_SqlTable_Contribution          sqlcontributionBundler;
      public TrlCore_SqlTable_ContributionMatch     sqlcontributionmatch;
      public TrlCore_SqlTable_DonorSearchData       sqldonorsearchdata;
      public TrlCore_SqlTable_SoftCredit             sqlsoftcredit;
      public TrlCore_SqlTable_ContributionRefund    sqlcontributionrefund;
      public TrlCore_SqlTable_EmailClickedLink      sqlclickedlink;
      public TrlCore_SqlTable_EmailMessage          sqlemailmessage;
      public TrlCore_SqlTable_Household             sqlhousehold;
      public TrlCore_SqlTable_ListAssignment        sqllistassignment;
      public TrlCore_SqlTable_ListVoter             sqllistvoter;
      public TrlCore_SqlTable_LoanGuarantee         sqlloanguarantee;
      public TrlCore_SqlTable_Lobbyist               sqllobbyist;
      public TrlCore_SqlTable_Log                   sqllog;
      public TrlCore_SqlTable_MergeReference        sqlmergereference;
      public TrlCore_SqlTable_Order                 sqlorder;
      public TrlCore_SqlTable_Payee                 sqlpayee;
      public TrlCore_SqlTable_PledgeHeader          sqlpledgeheader;
      public TrlCore_SqlTable_Reminder              sqlreminder;
      public TrlCore_SqlTable_TimeLog               sqltimelog;
      public TrlCore_SqlTable_User                  sqluser;
      public TrlCore_SqlTable_Voter                 sqlvoter;
      public TrlCore_SqlTable_VoterAddress          sqlvoteraddress;
      public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment;
      public TrlCore_SqlTable_VoterCommittee        sqlvotercommittee;
      public TrlCore_SqlTable_VoterDocument         sqlvoterdocument;
      /// <summary>
      /// sqleventvoter is used only to delete the voter's event rows; sqleventvoterGuestOf reads
      /// rows where the voter is listed as a guest-of, which block the delete.
      /// </summary>
      public TrlCore_SqlTable_EventVoter            sqleventvoter,
                                                    sqleventvoterGuestOf;
      public TrlCore_SqlTable_EventTicket           sqleventticket;
      public TrlCore_SqlTable_VoterHistory          sqlvoterhistory;
      public TrlCore_SqlTable_VoterImage            sqlvoterimage;
      public TrlCore_SqlTable_VoterInclude          sqlvoterinclude;
      public TrlCore_SqlTable_VoterLawnSign         sqlvoterlawnsign;
      public TrlCore_SqlTable_VoterLock             sqlvoterlock;
      public TrlCore_SqlTable_VoterMatch            sqlvotermatch;
      public TrlCore_SqlTable_Legacy_VoterNotion           sqlvoternotion;
      public TrlCore_SqlTable_VoterPoll             sqlvoterpoll;
      public TrlCore_SqlTable_VoterPollAnswer       sqlvoterpollanswer;
      public TrlCore_SqlTable_VoterPollQuestion     sqlvoterpollquestion;
      public TrlCore_SqlTable_VoterRelation         sqlvoterrelation;
      public TrlCore_SqlTable_VoterUser             sqlvoteruser;
      public TrlCore_SqlTable_WhenAvailable         sqlwhenavailable;

      //-------------------------------------------------------------------------------------------

      private bool FlgPollDelete;
      /// <summary>
      /// Cleared the first time the poll question is asked. After a "No" answer, later calls on
      /// this instance return false without asking again.
      /// </summary>
      private bool FlgFirstPoll = true;

      public TrlCore_VoterDelete(TrlCore_Context context)  //  @cmember Constructor.
         {//----------------------------------------------------------------------------------------
         this.context = context;
         }//..Delete_ByObject............................................................End of Constructor

      //..Delete_ById..............................................................................
      public bool Delete_ById(ExtCore_SqlConn sqlconn, int intVoterId)  //  @cmember Delete a voter and all their related records.
         {

         Read(sqlconn, intVoterId);
         //  If any records exist that can not be deleted, get out of here and return FALSE.
         if (sqlcontribution.dtable.Rows.Count != 0 ||
             sqlcontributionBundler.dtable.Rows.Count != 0 ||
             sqlcontributionmatch.dtable.Rows.Count != 0 ||
             sqlcontributionrefund.dtable.Rows.Count != 0 ||
             sqlcommittee.dtable.Rows.Count != 0 ||
             sqlorder.dtable.Rows.Count != 0 ||
             sqlpledgeheader.dtable.Rows.Count != 0 ||
             sqlloanguarantee.dtable.Rows.Count != 0 ||
             sqluser.UserId.Data != 0 ||
             sqlpayee.dtable.Rows.Count != 0 ||
             sqleventvoterGuestOf.dtable.Rows.Count != 0 ||
             sqleventticket.dtable.Rows.Count != 0)
            {
            return false;
            }
         // sqlsoftcredit exists only when soft credits are supported, so the flag is tested before
         // its table is touched.
         if (context.global.SupportSoftCredits && sqlsoftcredit.dtable.Rows.Count != 0)
            {
            return false;
            }
         // Poll question trace. First call with poll rows asks the user: Yes sets FlgPollDelete,
         // and every later call skips this block. No returns false and clears FlgFirstPoll, so
         // later calls return false at the else branch. If the first call has no poll rows,
         // FlgFirstPoll stays true and the question can still come later.
         if (!FlgPollDelete)
            {
            if (FlgFirstPoll)
               {
               if (sqlvoterpoll.dtable.Rows.Count != 0)
                  {
                  FlgFirstPoll= false;
                  string msg = "Polling records exist.  Deleting these records will alter your poll results." + "\n\n" + "ARE YOU SURE YOU WANT TO DELETE THESE RECORDS?";
                  if (ExtCore_MessageBox.VerifyIntent_Question_YesNo(context, msg) == ExtCore_DialogResult.No)
                     {
                     return false;
                     }
                  else
                     {
                     FlgPollDelete = true;
                     }
                  }
               }
            else
               {
               return false;
               }
            }

         //  Lock the voter and verify there are no new rows that have not been examined by the read.
         sqlvoterlock.Conditional = true;
         int intRows = sqlvoterlock.Read(sqlconn, intVoterId);
         if (intRows == 0)
            {
            //  Record has been updated since the earlier read.
            return false;
            }

         //  Assemble and send the sql code that will do the actual database deletes.
         Delete_Exec(sqlconn);
         return true;  // Had no reason to fail.
         }//..Delete_ById................................................................End of Method
      //..Delete_Exec..............................................................................
      public void Delete_Exec(ExtCore_SqlConn sqlconn)  //  @cmember Execute SQL to delete and update various tables.
         {
         int intRow;
         string MESSAGE;
         //  Build the SQL statements necessary to delete the named records.
         //  Send the deletes to the database.
         StringBuilder sb = new StringBuilder(16000);
         ExtCore_SqlParmList sqlparms = new ExtCore_SqlParmList(context);
         ExtCore_SqlParm parmOrgId, parmUserId, parmContactId, parmHouseholdId, parmLoginId;
         TrlCore_SqlTable_EmailMessageAttachment sqlmsgattach = new TrlCore_SqlTable_EmailMessageAttachment(context);
         // A dynamic connection gets the original exception rethrown with its stack kept. Any
         // other connection gets it wrapped in an ExtCore_Exception carrying the ContactId.
         try
            {
            //  Delete any email message attachments.
            for (intRow = 0; intRow < sqlemailmessage.dtable.Rows.Count; intRow++)
               {
               sqlemailmessage.GetData(intRow);
               sqlmsgattach.DeleteRowsForMessage(sqlconn, sqlemailmessage.MessageId.Data);
               }
            //  Check organization table and delete organizational data, if any, first.
            if (sqlvoter.sqldatabase.IsLicense && sqlorganization.OrgId.Data != 0)
               {
               if (sqlorganization.DatabaseId.Data != 0)
                  {
                  throw new ExtCore_Exception();  //  Cannot delete voter.  They are the primary contact for a CRM database.
                  }
               else if (!sqlorganization.DateDatabaseEnd.NullValue)
                  {
                  throw new ExtCore_Exception();  //  Cannot delete voter.  They are the contact for a CRM database.
                  }

               parmOrgId = sqlparms.AddParm_Integer(sqlorganization.OrgId.Data);
               sqlfecfile.Where(sqlfecfile.OrgId, "=", parmOrgId.ParmName);
               sb.Append(sqlfecfile.SqlDelete_Batch());
               sb.Append(sqlorganization.SqlDelete_Batch(parmOrgId));
               }
            // All four parameters are added up front even if some branches never use them. The
            // login id comes from the global context, not from this voter, and is used only for
            // the unlock.
            parmUserId = sqlparms.AddParm_Integer(sqlvoter.UserId.Data);
            parmContactId = sqlparms.AddParm_Integer(sqlvoter.ContactId.Data);
            parmHouseholdId = sqlparms.AddParm_Integer(sqlvoter.HouseholdId.Data);
            parmLoginId = sqlparms.AddParm_Integer(context.global.LogonUserIdFromVoterTable);

            // The voter's user reference is set to null and written first. After that, the user's
            // attribute assignments, voter-user links and the user row are deleted, so no row
            // points at a deleted user.
            if (sqlvoter.UserId.Data != 0)
               {
               sqlvoter.UserId.Data = 0;
               sqlvoter.UserId.NullValue = true;
               sb.Append(sqlvoter.SqlUpdate_Batch(parmContactId));
               sb.Append(sqluserattributeassignment.DeleteRowsForUser_Batch(parmUserId));
               sb.Append(sqlvoteruser.DeleteRowsForUser_Batch(parmUserId));
               sb.Append(sqluser.SqlDelete_Batch(parmUserId));
               }
            // Clears the image reference on the voter row before the voter's image rows are
            // deleted further down.
            if (sqlvoter.VoterImageKey.Data != 0)
               {
               sqlvoter.VoterImageKey.Data = 0;
               sqlvoter.VoterImageKey.NullValue = true;
               sb.Append(sqlvoter.SqlUpdate_Batch(parmContactId));
               }
            // If this voter is the household's primary or secondary member, that slot is set to
            // null rather than deleting the household. A voter in both slots produces two updates
            // to the same row.
            if (sqlvoter.HouseholdId.Data != 0)
               {
               if (sqlhousehold.PrimaryVoterId.Data == sqlvoter.ContactId.Data)
                  {
                  sqlhousehold.PrimaryVoterId.NullValue = true;
                  sb.Append(sqlhousehold.SqlUpdate_Batch(parmHouseholdId));
                  }
               if (sqlhousehold.SecondaryVoterId.Data == sqlvoter.ContactId.Data)
                  {
                  sqlhousehold.SecondaryVoterId.NullValue = true;
                  sb.Append(sqlhousehold.SqlUpdate_Batch(parmHouseholdId));
                  }
               }
            sb.Append(sqlappointment.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqllistassignment.DelectRowsForVoter_Batch(parmContactId));
            sb.Append(sqllistvoter.DeleteRowsForVoter_Batch(parmContactId));
            // Log rows are matched by the voter's class id as well as the contact id, because the
            // log table holds rows for several owner types.
            sb.Append(sqllog.DeleteRowsForOwner_Batch(sqlvoter.GetClassId(), parmContactId));
            sb.Append(sqlclickedlink.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlemailmessage.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlmergereference.DeleteRowsForCurrentVoter_Batch(parmContactId));
            sb.Append(sqlreminder.DeleteRowsForAssignedVoter_Batch(parmContactId));
            if (context.global.SupportSoftCredits)
               {
               sb.Append(sqlsoftcredit.DeleteRowsForVoter_Batch(parmContactId));
               }
            sb.Append(sqltimelog.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlvoterattributeassignment.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlvotercommittee.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlvoterdocument.DeleteRowsForOwner_Batch(parmContactId));
            sb.Append(sqlvoterimage.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlvoterlawnsign.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqleventvoter.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlvoterhistory.DeleteRowsforVoter_Batch(parmContactId));
            sb.Append(sqlvoterinclude.DeleteRowsForObject_Batch(parmContactId));
            sb.Append(sqlvoternotion.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlvotermatch.DeleteRowsForVoter_Batch(parmContactId));
            // Poll answers and questions go before the poll rows themselves.
            sb.Append(sqlvoterpollanswer.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlvoterpollquestion.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlvoterpoll.DeleteRowsforVoter_Batch(parmContactId));

            sb.Append(sqlvoteraddress.DeleteRowsForVoter_Batch(parmContactId));
            // Relations pointing at this voter as object first have their reciprocal link nulled.
            // Then every relation where the voter is subject or object is deleted, so no surviving
            // relation references a deleted one.
            sqlvoterrelation.Where(sqlvoterrelation.ObjectVoterKey, "=", parmContactId);
            sqlvoterrelation.ReciprocalVoterRelationKey.NullValue = true;
            sqlvoterrelation.ReciprocalVoterRelationKey.Modified = true;
            sb.Append(sqlvoterrelation.SqlUpdate_Batch());
            sb.Append(sqlvoterrelation.DeleteRowsForSubject_Batch(parmContactId));
            sb.Append(sqlvoterrelation.DeleteRowsForObject_Batch(parmContactId));
            sb.Append(sqlvoteruser.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqlwhenavailable.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqllobbyist.DeleteRowsForVoter_Batch(parmContactId));
            sb.Append(sqldonorsearchdata.DeleteRowsForVoter_Batch(parmContactId));
            // The voter lock taken in Delete_ById is released within the same batch, just before
            // the voter row, which is deleted last after all rows that reference it.
            sb.Append(TrlCore_SqlTable_VoterLock.UnLock_Batch(context, parmContactId, parmLoginId));
            sb.Append(sqlvoter.SqlDelete_Batch(parmContactId));

            sqlvoter.sqldatabase.ExecuteNonQuery(sqlconn, sb.ToString(), sqlparms);
            }
         catch (Exception e)
            {
            if (sqlconn.ConnectionType == SqlConnectionType.Dynamic)
               {
               ExceptionDispatchInfo.Capture(e).Throw();
               }
            MESSAGE = "ContactId=" + sqlvoter.ContactId.Data.ToString();
            throw new ExtCore_Exception(MESSAGE + "\n\n" + e.GetMessage() + "\n\n" + e.StackTrace, e);
            }
         }//..Delete_Exec.............................................................End of Method

      //..Delete_VoterIDs..........................................................................
      public string Delete_VoterIDs(ExtCore_SqlParm sqlparmUserId)  //  @cmember Delete voter IDs associated with the current login voter UserID.  This is a backup.  This code should never run.
         {
         TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
         string strStatus = "";
         return strStatus;
         }//..Delete_VoterIDs........................................................End of Method
      //..PrepareTables............................................................................
      public void PrepareTables()  //  @cmember Initialize static pieces of the read groups.
         {
         //  Note the distinction below.  Some tables are join outers to other tables.  Some need creation.
         if (sqlvoter == null)
            {
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            // Household and user are outer joins of the voter query, so their columns arrive on
            // the voter row and can be empty when the voter has no household or user.
            sqlhousehold = sqlvoter.JoinOuter_Household();
            sqluser = sqlvoter.JoinOuter_User();

            if (sqlvoter.sqldatabase.IsLicense)
               {
               sqlorganization = new TrlCore_SqlTable_Organization(context);
               sqlorganization.SelectColumn(sqlorganization.OrgId);
               sqlorganization.SelectColumn(sqlorganization.DatabaseId);
               sqlorganization.SelectColumn(sqlorganization.DateDatabaseEnd);
               }
            }
         // Covers the case where sqlvoter was already set but sqluser was not, so Delete_ById can
         // always read sqluser.UserId.
         if (sqluser == null)
            {
            sqluser = new TrlCore_SqlTable_User(context);
            }

         sqluserattributeassignment = new ExtCore_SqlTable_UserAttributeAssignment(context);
         sqlappointment = new TrlCore_SqlTable_Appointment(context);
         sqlcommittee = new TrlCore_SqlTable_Committee(context);
         sqlcontribution = new TrlCore_SqlTable_Contribution(context);
         sqlcontributionBundler = new TrlCore_SqlTable_Contribution(context);
         sqlcontributionmatch = new TrlCore_SqlTable_ContributionMatch(context);
         sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader(context);
         
         if (context.global.SupportSoftCredits)
            {
            sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
            }
         sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context);
         sqldonorsearchdata = new TrlCore_SqlTable_DonorSearchData(context);
         sqllistassignment = new TrlCore_SqlTable_ListAssignment(context);
         sqllistvoter = new TrlCore_SqlTable_ListVoter(context);
         sqlloanguarantee = new TrlCore_SqlTable_LoanGuarantee(context);
         sqllobbyist = new TrlCore_SqlTable_Lobbyist(context);
         sqllog = new TrlCore_SqlTable_Log(context);
         sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
         sqlorder = new TrlCore_SqlTable_Order(context);
         sqlreminder = new TrlCore_SqlTable_Reminder(context);
         sqltimelog = new TrlCore_SqlTable_TimeLog(context);
         sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
         sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
         sqlvotercommittee = new TrlCore_SqlTable_VoterCommittee(context);
         sqlvoterdocument = new TrlCore_SqlTable_VoterDocument(context);
         // The document join supplies the KeepOnZeroReferences and UseCount columns selected
         // below.
         sqlvoterdocument.Join_Document();
         sqleventvoter = new TrlCore_SqlTable_EventVoter(context);
         sqleventvoterGuestOf = new TrlCore_SqlTable_EventVoter(context);
         sqleventticket = new TrlCore_SqlTable_EventTicket(context);
         sqlvoterhistory = new TrlCore_SqlTable_VoterHistory(context);
         sqlvoterimage = new TrlCore_SqlTable_VoterImage(context);
         sqlvoterinclude = new TrlCore_SqlTable_VoterInclude(context);
         sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign(context);
         sqlvotermatch = new TrlCore_SqlTable_VoterMatch(context);
         sqlvoternotion = new TrlCore_SqlTable_Legacy_VoterNotion(context);
         sqlmergereference = new TrlCore_SqlTable_MergeReference(context);
         sqlvoterpoll = new TrlCore_SqlTable_VoterPoll(context);
         sqlvoterpollanswer = new TrlCore_SqlTable_VoterPollAnswer(context);
         sqlvoterpollquestion = new TrlCore_SqlTable_VoterPollQuestion(context);
         sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
         sqlvoteruser = new TrlCore_SqlTable_VoterUser(context);
         sqlclickedlink = new TrlCore_SqlTable_EmailClickedLink(context);
         sqlwhenavailable = new TrlCore_SqlTable_WhenAvailable(context);
         sqlpayee = new TrlCore_SqlTable_Payee(context);
         sqlpayee.SelectColumn(sqlpayee.VoterId);

         if (sqlvoter.sqldatabase.IsLicense)
            {
            sqlfecfile = new TrlCore_SqlTable_FecFile(context);
            }
         sqlvoterrelation.SelectColumn(sqlvoterrelation.ReciprocalVoterRelationKey);
         sqlvoterrelation.SelectColumn(sqlvoterrelation.SubjectVoterKey);
         sqlvoterrelation.SelectColumn(sqlvoterrelation.ObjectVoterKey);

         sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
         sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
         sqlcontributionBundler.SelectColumn(sqlcontributionBundler.ContributionId);
         sqlcontributionmatch.SelectColumn(sqlcontributionmatch.ContributionMatchId);
         if (context.global.SupportSoftCredits)
            {
            sqlsoftcredit.SelectColumn(sqlsoftcredit.SoftCreditId);
            }
         sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ContributionRefundId);
         sqlemailmessage.SelectColumn(sqlemailmessage.MessageId);
         sqlloanguarantee.SelectColumn(sqlloanguarantee.LoanGuaranteeId);
         sqlorder.SelectColumn(sqlorder.OrderId);
         sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeHeaderId);
         sqltimelog.SelectColumn(sqltimelog.TimeLogId);
         sqlvoterdocument.SelectColumn(sqlvoterdocument.DocumentReferenceId);
         sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.KeepOnZeroReferences);
         sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.UseCount);
         sqleventvoterGuestOf.SelectColumn(sqleventvoterGuestOf.VoterEventId);
         sqleventticket.SelectColumn(sqleventticket.EventTicketId);
         sqlvoterpoll.SelectColumn(sqlvoterpoll.VoterPollId);
         sqlvoterlock = new TrlCore_SqlTable_VoterLock(context);
         sqlvoterlock.SelectColumn(sqlvoterlock.VoterId);
         }//..PrepareTables..........................................................End of Method
      //..Read.....................................................................................
      public void Read(ExtCore_SqlConn sqlconn, int intVoterId)  //  @cmember Read tables and data necessary to delete a voter and all its associated records.
         {
         if (sqlvoter == null)
            {
            PrepareTables();
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.VoterImageKey);
            sqlvoter.SelectColumn(sqlvoter.UserId);

            sqlvoter.SelectColumn(sqlvoter.HouseholdId);
            sqlvoter.SelectColumn(sqlhousehold.HouseholdId);
            sqlvoter.SelectColumn(sqlhousehold.PrimaryVoterId);
            sqlvoter.SelectColumn(sqlhousehold.SecondaryVoterId);
            
            sqlvoter.SelectColumn(sqluser.UserId);
            }
         //  The group for all the other tables.
         ExtCore_SqlGroupRead sqlgroup = new ExtCore_SqlGroupRead(context);
         ExtCore_SqlParm sqlparm = sqlgroup.AddParm_Integer(intVoterId);

         sqlgroup.Read(sqlvoter, sqlvoter.SelectID_New(sqlparm));

         sqlgroup.Read(sqlvoterpoll, sqlvoterpoll.SelectRowsForVoter(sqlparm));
         sqlgroup.Read(sqlcommittee, sqlcommittee.SelectRowsForVoter(sqlparm));
         sqlgroup.Read(sqlcontribution, sqlcontribution.SelectRowsForVoter(sqlparm));
         sqlgroup.Read(sqlcontributionBundler, sqlcontributionBundler.SelectRowsForBundler(sqlparm));
         sqlgroup.Read(sqlcontributionmatch, sqlcontributionmatch.SelectRowsForMatchVoter(sqlparm));
         if (context.global.SupportSoftCredits)
            {
            sqlgroup.Read(sqlsoftcredit, sqlsoftcredit.SelectRowsForVoter(sqlparm));
            }
         sqlgroup.Read(sqlorder, sqlorder.SelectRowsForVoterOrBuyer(sqlparm));
         sqlgroup.Read(sqlpledgeheader, sqlpledgeheader.SelectRowsForVoter(sqlparm));
         sqlgroup.Read(sqlcontributionrefund, sqlcontributionrefund.SelectRowsForVoter(sqlparm));
         sqlgroup.Read(sqlemailmessage, sqlemailmessage.SelectRowsForVoter(sqlparm));
         sqlgroup.Read(sqlloanguarantee, sqlloanguarantee.SelectRowsForVoter(sqlparm));
         sqlgroup.Read(sqlpayee, sqlpayee.SelectRowsForVoter(sqlparm));
         sqlgroup.Read(sqltimelog, sqltimelog.SelectRowsForVoter(sqlparm));
         sqlgroup.Read(sqlvoterdocument, sqlvoterdocument.SelectRowsForOwner(sqlparm)); 
         sqlgroup.Read(sqleventvoterGuestOf, sqleventvoterGuestOf.SelectRowsForVoter_GuestOf(sqlparm));
         sqlgroup.Read(sqleventticket, sqleventticket.SelectRowsForVoter(sqlparm));
         sqlgroup.Send(sqlconn);

         // An unfilled document or email table means the group read did not return all its
         // results, so Read throws rather than let the delete proceed on missing data.
         if (sqlvoterdocument.dtable == null)
            {
            throw new ExtCore_Exception();
            }

         // The organization row is read separately, and only for licensed databases, where it
         // exists. A conditional read leaves OrgId at zero when the voter has no organization,
         // which skips the organization branch in Delete_Exec.
         if (sqlvoter.sqldatabase.IsLicense)
            {
            sqlorganization.AltWhere(sqlorganization.VoterId, "=", intVoterId);
            sqlorganization.SqlReadConditional(sqlconn);
            }
         if (sqlemailmessage.dtable == null)
            {
            throw new ExtCore_Exception();
            }
         }//..Read....................................................................................End of Method
      //..Read_Messages.............................................................................
      public void Read_Messages(ExtCore_SqlConn sqlconn)  //  @cmember Currently a duplicate of read.emailmessage.
         {
         sqlemailmessage.AltWhere(sqlemailmessage.VoterId, "=", sqlvoter.ContactId.Data);
         sqlemailmessage.SqlLoad(sqlconn);
         }//..Read_Messages..........................................................End of Method
      //------------------------------------------------------------------------------------------
      }//-----------------------------------------------------------------------------End of Class
   }//------------------------------------------------------------------------------End of Namespace
