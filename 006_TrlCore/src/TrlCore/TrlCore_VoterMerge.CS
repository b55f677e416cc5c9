using System;
using System.Data;
using System.Data.SqlClient;
using ExtCore;

using TrlCore;

namespace TrlCore
{
   // ---------------------------------------------------
   public class TrlCore_VoterMerge
   {
      public TrlCore_Context context;

      public TrlCore_VoterMerge(TrlCore_Context context)
      {
         this.context = context;
      }

      public void Initialize()
      {
         strLogLine = "";
      }

      public void Merge(ExtCore_SqlConn sqlconn)
      {
         try
         {
            Unlock_Batch(sqlconn);

            Merge_VoterAddress(sqlconn);
            Merge_Log(sqlconn);
            Merge_EmailMessage(sqlconn);
            Merge_Appointment(sqlconn);
            Merge_Contribution(sqlconn);
            Merge_ContributionBundler(sqlconn);
            Merge_ContributionFriend(sqlconn);
            Merge_ContributionMatch(sqlconn);
            if (context.global.SupportSoftCredits)
               Merge_SoftCredit(sqlconn);
            Merge_PledgeDetail(sqlconn);
            Merge_PledgeHeader(sqlconn);
            Merge_ContributionPledge(sqlconn);
            Merge_ContributionRefund(sqlconn);
            Merge_DonorSearchData(sqlconn);
            Merge_ElectionDayWorker(sqlconn);
            Merge_VoterHistory(sqlconn);
            Merge_EmailClickedLink(sqlconn);
            Merge_EmailTemplate(sqlconn);
            Merge_Event(sqlconn);
            Merge_ListAddressCanvassedBy(sqlconn);
            Merge_ListAssignment(sqlconn);
            Merge_ListVoter(sqlconn);
            Merge_ListVoterCanvassedBy(sqlconn);
            Merge_LoanGuarantee(sqlconn);
            Merge_Lobbyist(sqlconn);
            if (sqlvoterFrom.sqldatabase.IsLicense)
            {
               Merge_Demo(sqlconn);
               Merge_DemoParticipant(sqlconn);
               Merge_ClientSession(sqlconn);
               Merge_FecFile(sqlconn);
               Merge_Organization(sqlconn);
            }
            if (Assumption_UsesMergeReferences)
               Merge_MergeReferences(sqlconn);
            Merge_Order(sqlconn);
            Merge_Payee(sqlconn);
            Merge_Poll(sqlconn);
            Merge_Registry(sqlconn);
            Merge_TimeLog(sqlconn);
            Merge_VoterAttribute(sqlconn);
            Merge_VoterImage(sqlconn);
            Merge_VoterLawnSign(sqlconn);
            Merge_VoterMarketingNotion(sqlconn);
            Merge_VoterMatch(sqlconn);
            Merge_VoterCommittee(sqlconn);
            Merge_VoterDocument(sqlconn);
            Merge_VoterEvent(sqlconn);
            Merge_VoterEvent_GuestOf(sqlconn);
            Merge_VoterEventTicket(sqlconn);
            Merge_VoterInclude(sqlconn);
            Merge_VoterPoll(sqlconn);
            Merge_VoterPollQuestion(sqlconn);
            Merge_VoterPollAnswer(sqlconn);
            Merge_VoterRelation(sqlconn);
            Merge_VoterUser(sqlconn);
            Merge_WhenAvailable(sqlconn);
            Merge_VoterIDs(sqlconn);

            Merge_Household(sqlconn);

            Merge_User(sqlconn);

            Merge_Voter(sqlconn);

            if (Assumption_WriteLog)
            {
               string strLogText =
                  context.global.VoterTitle + " record [" + sqlvoterFrom.ContactId.Data.ToString() +
                     "] merged with this " + context.global.VoterTitle.ToLower() + " record [" +
                     sqlvoterDest.ContactId.Data.ToString() + "] ";
               strLogText = strLogText + "on " + DateTime.Now.ToString("MM/dd/yyyy") + "\n";
               strLogLine = strLogText + strLogLine;
               WriteLog(sqlconn);
            }

            // get rid of source record
            sqlvoterFrom.SqlDelete(sqlconn, sqlvoterFrom.ContactId.Data);

            if (Assumption_UsesMergeReferences)
            {
               TrlCore_SqlTable_MergeReference sqltable = new TrlCore_SqlTable_MergeReference(context);
               sqltable.SelectAll();
               sqltable.OriginalVoterId.Data = sqlvoterFrom.ContactId.Data;
               sqltable.CurrentVoterId.Data = sqlvoterDest.ContactId.Data;
               sqltable.SqlInsert(sqlconn);
            }
         }
         catch (Exception ex)
         {
            if (sqlconn.ConnectionType == SqlConnectionType.Dynamic)
            {
               if (ex.IsSqlConnectionError())
                  throw;
            }

            string strException = "Merge error\n" +
               "- source contact id = " + sqlvoterFrom.ContactId.Data.ToString() + "\n" +
               "- destination contact id = " + sqlvoterDest.ContactId.Data.ToString();

            throw new ExtCore_Exception(strException, ex);
         }
      }

      public void Merge_Appointment(ExtCore_SqlConn sqlconn)
      {
         if (sqlvoterFrom.UserId.Data != 0)
         {
            TrlCore_SqlTable_Appointment sqltable = new TrlCore_SqlTable_Appointment(context);
            sqltable.SelectAll();
            sqltable.EmployeeID_VoterId.Data = sqlvoterDest.ContactId.Data;
            sqltable.AltWhere(sqltable.EmployeeID_VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqltable.SqlUpdate(sqlconn);
         }
      }

      public bool Merge_ById(ExtCore_SqlConn sqlconn, int intVoterId, int intVoterFromId)
      {
         return Merge_ById(sqlconn, intVoterId, intVoterFromId, out string strError);
      }

      public bool Merge_ById(ExtCore_SqlConn sqlconn, int intVoterId, int intVoterFromId, out string strError)
      {
         bool boolSuccess = false;
         ExtCore_SqlParm sqlparm = new ExtCore_SqlParm(context);
         ExtCore_SqlParm sqlparmLog = new ExtCore_SqlParm(context);
         strError = "";

         if (sqlconn == null)
            throw new ExtCore_Exception("sqlconn should not be null");
         if (sqlconn.ConnectionType != SqlConnectionType.Dynamic)
            throw new ExtCore_Exception("should be an dynamic connection type");

         if (intVoterId == intVoterFromId)
         {
            throw new ExtCore_Exception("Source and destination voter IDs are identical = " + intVoterId.ToString() +
               ", merge operation rejected");
         }

         Initialize();
         try
         {
            if (Assumption_TriggersPresent)
               context.global.BeginAuditTran(sqlconn, 0, 0, null);
            else
               context.global.BeginTran(sqlconn);
            if (TrlCore_SqlTable_Voter.VerifyExistence(context, sqlconn, intVoterFromId) != 0)
            {
               context.global.RollbackTran(sqlconn);
               strError = string.Format("Contact record {0} not found.", intVoterFromId);
               return false;
            }
            if (!Lock(sqlconn, intVoterId, intVoterFromId, out strError))
            {
               context.global.RollbackTran(sqlconn);
               strError = string.Format("Unable to lock on contact record pair {0}/{1}.", intVoterId, intVoterFromId);
               return false;
            }
            Read(sqlconn, intVoterId, intVoterFromId);
            if (sqlsessionFrom.dtable.Rows.Count > 0)
            {
               context.global.RollbackTran(sqlconn);
               strError = string.Format("Contact {0} has audit sessions -- cannot merge into another record.",
                  intVoterFromId);
               return false;
            }
            if (Assumption_MightMergeOfficer)
            {
               if (sqlcommitteeFrom.dtable.Rows.Count > 0)
               {
                  context.global.RollbackTran(sqlconn);
                  strError = string.Format("Contact {0} is designated as a campaign officer -- cannot merge into another record.",
                     intVoterFromId);
                  return false;
               }
            }
            if (VotersAreRelated())
            {
               context.global.RollbackTran(sqlconn);
               strError = string.Format("Contact records {0}/{1} are connected by a relationship record -- cannot be merged.",
                  intVoterId, intVoterFromId);
               return false;
            }
            Merge(sqlconn);

            Unlock(sqlconn);
            if (Assumption_TriggersPresent)
            {
               string strDescription =
                  "Merge " + context.global.VoterTitlePlural + ": " +
                  this.sqlvoterDest.GetDescription() + " <-- " +
                  this.sqlvoterFrom.GetDescription();

               context.global.CommitAuditTran(sqlconn, this.sqlvoterDest.TableId, intVoterId,
                  strDescription);
            }
            else
               context.global.CommitTran(sqlconn);
         }
         catch (Exception ex)
         {
            context.global.RollbackTran(sqlconn);
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
         }
         return true;
      }

      public void Merge_ClientSession(ExtCore_SqlConn sqlconn)
      {
         if (sqlclientsessionFrom.dtable.Rows.Count > 0)
         {
            sqlclientsessionFrom.SqlInitialize();
            sqlclientsessionFrom.ContactId.Data = sqlvoterDest.ContactId.Data;
            sqlclientsessionFrom.AltWhere(sqlclientsessionFrom.ContactId, "=", sqlvoterFrom.ContactId.Data);
            sqlclientsessionFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Contribution(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlvoterFrom.ContributionCountAll.Data != 0)
         {
            sqlcontributionFrom.SqlInitialize();
            sqlcontributionFrom.ContactId.Data = sqlvoterDest.ContactId.Data;
            sqlcontributionFrom.AltWhere(sqlcontributionFrom.ContactId, "=", sqlvoterFrom.ContactId.Data);
            sqlcontributionFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_ContributionBundler(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlvoterFrom.ContributionCountBundlerAll.Data != 0)
         {
            sqlcontributionBundlerFrom.SqlInitialize();
            sqlcontributionBundlerFrom.F3LBundlerID_ContactId.Data = sqlvoterDest.ContactId.Data;
            sqlcontributionBundlerFrom.AltWhere(sqlcontributionBundlerFrom.F3LBundlerID_ContactId, "=",
               sqlvoterFrom.ContactId.Data);
            sqlcontributionBundlerFrom.WhereAndNotNull(sqlcontributionBundlerFrom.F3LBundlerID_ContactId);
            sqlcontributionBundlerFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_ContributionFriend(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlvoterFrom.ContributionCountFriendAll.Data != 0)
         {
            sqlcontributionFriendFrom.SqlInitialize();
            sqlcontributionFriendFrom.FriendP2PContactId.Data = sqlvoterDest.ContactId.Data;
            sqlcontributionFriendFrom.AltWhere(sqlcontributionFriendFrom.FriendP2PContactId, "=",
               sqlvoterFrom.ContactId.Data);
            sqlcontributionFriendFrom.WhereAndNotNull(sqlcontributionFriendFrom.FriendP2PContactId);
            sqlcontributionFriendFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_ContributionMatch(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlcontributionmatchPrimaryFrom.dtable.Rows.Count > 0)
         {
            sqlcontributionmatchPrimaryFrom.SqlInitialize();
            sqlcontributionmatchPrimaryFrom.PrimaryContactId.Data = sqlvoterDest.ContactId.Data;
            sqlcontributionmatchPrimaryFrom.AltWhere(sqlcontributionmatchPrimaryFrom.PrimaryContactId, "=",
               sqlvoterFrom.ContactId.Data);
            sqlcontributionmatchPrimaryFrom.SqlUpdate(sqlconn);
         }

         if (sqlcontributionmatchSecondaryFrom.dtable.Rows.Count > 0)
         {
            sqlcontributionmatchSecondaryFrom.SqlInitialize();
            sqlcontributionmatchSecondaryFrom.MatchContactId.Data = sqlvoterDest.ContactId.Data;
            sqlcontributionmatchSecondaryFrom.AltWhere(sqlcontributionmatchSecondaryFrom.MatchContactId, "=",
               sqlvoterFrom.ContactId.Data);
            sqlcontributionmatchSecondaryFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_ContributionPledge(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlcontributionpledgeFrom.dtable.Rows.Count > 0)
         {
            sqlcontributionpledgeFrom.SqlInitialize();
            sqlcontributionpledgeFrom.ContactId.Data = sqlvoterDest.ContactId.Data;
            sqlcontributionpledgeFrom.AltWhere(sqlcontributionpledgeFrom.ContactId, "=", sqlvoterFrom.ContactId.Data);
            sqlcontributionpledgeFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_ContributionRefund(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlcontributionrefundFrom.dtable.Rows.Count > 0)
         {
            sqlcontributionrefundFrom.SqlInitialize();
            sqlcontributionrefundFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlcontributionrefundFrom.AltWhere(sqlcontributionrefundFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlcontributionrefundFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Demo(ExtCore_SqlConn sqlconn)
      {
         if (sqldemoFrom.dtable.Rows.Count > 0)
         {
            sqldemoFrom.SqlInitialize();
            sqldemoFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqldemoFrom.AltWhere(sqldemoFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqldemoFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_DemoParticipant(ExtCore_SqlConn sqlconn)
      {
         if (sqldemoparticipantFrom.dtable.Rows.Count > 0)
         {
            sqldemoparticipantFrom.SqlInitialize();
            sqldemoparticipantFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqldemoparticipantFrom.AltWhere(sqldemoparticipantFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqldemoparticipantFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_DonorSearchData(ExtCore_SqlConn sqlconn)
      {
         if (sqldonorsearchdataFrom.dtable.Rows.Count > 0)
         {
            sqldonorsearchdataFrom.SqlInitialize();
            sqldonorsearchdataFrom.ContactId.Data = sqlvoterDest.ContactId.Data;
            sqldonorsearchdataFrom.AltWhere(sqldonorsearchdataFrom.ContactId, "=", sqlvoterFrom.ContactId.Data);
            sqldonorsearchdataFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_ElectionDayWorker(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesElectionDayWorkers == false)
            return;

         TrlCore_SqlTable_ElectionDayWorker sqltableNew =
            new TrlCore_SqlTable_ElectionDayWorker(context, true);
         sqltableNew.VoterId.Data = sqlvoterDest.ContactId.Data;
         sqltableNew.AltWhere(sqltableNew.VoterId, "=", sqlvoterFrom.ContactId.Data);
         sqltableNew.SqlUpdate(sqlconn);
      }

      public void Merge_EmailClickedLink(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesEmail == false)
            return;
         if (sqlemailclickedlinkFrom.dtable.Rows.Count > 0)
         {
            sqlemailclickedlinkFrom.SqlInitialize();
            sqlemailclickedlinkFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlemailclickedlinkFrom.AltWhere(sqlemailclickedlinkFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlemailclickedlinkFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_EmailMessage(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesEmail == false)
            return;
         sqlemailmessageFrom.SqlInitialize();
         sqlemailmessageFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
         sqlemailmessageFrom.AltWhere(sqlemailmessageFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
         sqlemailmessageFrom.SqlUpdate(sqlconn);

         if (sqlvoterFrom.UserId.Data != 0)
         {
            sqlemailmessageFrom.SqlInitialize();
            sqlemailmessageFrom.CreateVoterId.Data = sqlvoterDest.ContactId.Data;
            sqlemailmessageFrom.AltWhere(sqlemailmessageFrom.CreateVoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlemailmessageFrom.SqlUpdate(sqlconn);
         }

         if (sqlvoterFrom.sqldatabase.IsLicense)
         {
            sqlemailmessageFrom.SqlInitialize();
            sqlemailmessageFrom.ParticipantVoterId.Data = sqlvoterDest.ContactId.Data;
            sqlemailmessageFrom.AltWhere(sqlemailmessageFrom.ParticipantVoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlemailmessageFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_EmailTemplate(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesEmail == false)
            return;

         if (sqlvoterFrom.UserId.Data != 0)
         {
            TrlCore_SqlTable_EmailTemplate sqltableNew;
            sqltableNew = new TrlCore_SqlTable_EmailTemplate(context, true);
            sqltableNew.CreateVoterId.Data = sqlvoterDest.ContactId.Data;
            sqltableNew.AltWhere(sqltableNew.CreateVoterId, "=", sqlvoterFrom.ContactId.Data);
            sqltableNew.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Event(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesEvents == false)
            return;
         TrlCore_SqlTable_Event sqltableNew = new TrlCore_SqlTable_Event(context, true);
         sqltableNew.StafferVoterId.Data = sqlvoterDest.ContactId.Data;
         sqltableNew.AltWhere(sqltableNew.StafferVoterId, "=", sqlvoterFrom.ContactId.Data);
         sqltableNew.SqlUpdate(sqlconn);
      }

      public void Merge_FecFile(ExtCore_SqlConn sqlconn)
      {
         if (sqlfecfileFrom.dtable.Rows.Count > 0)
         {
            sqlfecfileFrom.SqlInitialize();
            sqlfecfileFrom.OrgId.Data = sqlorganizationDest.OrgId.Data;
            sqlfecfileFrom.AltWhere(sqlfecfileFrom.OrgId, "=", sqlorganizationFrom.OrgId.Data);
            sqlfecfileFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Household(ExtCore_SqlConn sqlconn)
      {
         if (sqlvoterFrom.HouseholdId.Data == 0)
            return;

         if (sqlvoterDest.HouseholdId.Data == 0)
         {
            // update destination voter to point to household
            sqlvoterDest.HouseholdId.Data = sqlvoterFrom.HouseholdId.Data;
            sqlvoterDest.SqlUpdate(sqlconn, sqlvoterDest.ContactId.Data);
            sqlvoterDest.HouseholdId.Modified = false;
            if (sqlhouseholdFrom.PrimaryVoterId.Data == sqlvoterFrom.ContactId.Data)
            {
               // update household to point to destination voter as primary voter
               sqlhouseholdFrom.PrimaryVoterId.Data = sqlvoterDest.ContactId.Data;
               sqlhouseholdFrom.SqlUpdate(sqlconn, sqlhouseholdFrom.HouseholdId.Data);
            }
            else if (sqlhouseholdFrom.SecondaryVoterId.Data == sqlvoterFrom.ContactId.Data)
            {
               // update household to point to destination voter as secondary voter
               sqlhouseholdFrom.SecondaryVoterId.Data = sqlvoterDest.ContactId.Data;
               sqlhouseholdFrom.SqlUpdate(sqlconn, sqlhouseholdFrom.HouseholdId.Data);
            }
            // the source voter is deleted at the end of this process 
         }
         else
         {
            // remove the source voter from the household by
            //   assigning null in the primary or secondary position in the household record
            if (sqlhouseholdFrom.PrimaryVoterId.Data == sqlvoterFrom.ContactId.Data)
            {
               // clear the source voter from the primary position
               sqlhouseholdFrom.PrimaryVoterId.NullValue = true;
               sqlhouseholdFrom.SqlUpdate(sqlconn, sqlhouseholdFrom.HouseholdId.Data);
            }
            else if (sqlhouseholdFrom.SecondaryVoterId.Data == sqlvoterFrom.ContactId.Data)
            {
               // clear the source voter from the secondary position
               sqlhouseholdFrom.SecondaryVoterId.NullValue = true;
               sqlhouseholdFrom.SqlUpdate(sqlconn, sqlhouseholdFrom.HouseholdId.Data);
            }
         }
      }

      public void Merge_ListAddressCanvassedBy(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesCanvassing == false)
            return;
         if (sqllistaddressCanvassedByFrom.dtable.Rows.Count > 0)
         {
            sqllistaddressCanvassedByFrom.SqlInitialize();
            sqllistaddressCanvassedByFrom.CanvassedById.Data = sqlvoterDest.ContactId.Data;
            sqllistaddressCanvassedByFrom.AltWhere(sqllistaddressCanvassedByFrom.CanvassedById, "=",
               sqlvoterFrom.ContactId.Data);
            sqllistaddressCanvassedByFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_ListAssignment(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesCanvassing == false)
            return;
         if (sqllistassignmentFrom.dtable.Rows.Count > 0)
         {
            // delete any unique combinations of list/contact that already exist in the destination contact
            //    this can arise if the destination voter had previously been assigned to do a list
            sqllistassignmentFrom.PrepareForReflexiveJoin(sqllistassignmentDest);
            sqllistassignmentFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId = sqllistassignmentFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId = sqllistassignmentFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqllistassignmentDest.Where(sqllistassignmentDest.AssignedToContactId, "=", sqlparmDestId);
            sqllistassignmentDest.WhereAnd(sqllistassignmentDest.ListHeaderId, "=", sqllistassignmentFrom.ListHeaderId);
            sqllistassignmentFrom.Where(sqllistassignmentFrom.AssignedToContactId, "=", sqlparmSourceId);
            sqllistassignmentFrom.SqlDelete_QualifiedByJoin(sqlconn, sqllistassignmentDest);
            sqllistassignmentFrom.PrepareForReflexiveJoin_Reset(sqllistassignmentDest);

            sqllistassignmentFrom.SqlInitialize();
            sqllistassignmentFrom.AssignedToContactId.Data = sqlvoterDest.ContactId.Data;
            sqllistassignmentFrom.AltWhere(sqllistassignmentFrom.AssignedToContactId, "=",
               sqlvoterFrom.ContactId.Data);
            sqllistassignmentFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_ListVoter(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesCanvassing == false)
            return;
         if (sqllistvoterFrom.dtable.Rows.Count > 0)
         {
            // delete any unique combinations of list/voter that already exist in the destination contact
            //    this can arise if the voter had been recorded as being on a list earlier
            int intRow;
            for (intRow = 0; intRow < sqllistvoterFrom.dtable.Rows.Count; intRow++)
            {
               sqllistvoterFrom.GetData(intRow);
               sqllistvoterDest.FindRow(sqllistvoterDest.ListHeaderId, sqllistvoterFrom.ListHeaderId.Data);
               if (sqllistvoterDest.drow != null)
                  sqllistvoterFrom.SqlDelete(sqlconn, sqllistvoterFrom.ListVoterId.Data);
            }

            sqllistvoterFrom.SqlInitialize();
            sqllistvoterFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqllistvoterFrom.AltWhere(sqllistvoterFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqllistvoterFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_ListVoterCanvassedBy(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesCanvassing == false)
            return;
         if (sqllistvoterCanvassedByFrom.dtable.Rows.Count > 0)
         {
            sqllistvoterCanvassedByFrom.SqlInitialize();
            sqllistvoterCanvassedByFrom.CanvassedBy.Data = sqlvoterDest.ContactId.Data;
            sqllistvoterCanvassedByFrom.AltWhere(sqllistvoterCanvassedByFrom.CanvassedBy, "=", sqlvoterFrom.ContactId.Data);
            sqllistvoterCanvassedByFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_LoanGuarantee(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesFinancial == false)
            return;
         if (sqlloanguaranteeFrom.dtable.Rows.Count > 0)
         {
            sqlloanguaranteeFrom.SqlInitialize();
            sqlloanguaranteeFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlloanguaranteeFrom.AltWhere(sqlloanguaranteeFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlloanguaranteeFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Lobbyist(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesFinancial == false)
            return;

         if (sqllobbyistFrom.dtable.Rows.Count > 0)
         {
            // delete any unique combinations of committee/lobbyist that already exist in the destination contact
            //    this can arise if the destination voter had previously been recorded as a lobbyist
            sqllobbyistFrom.PrepareForReflexiveJoin(sqllobbyistDest);
            sqllobbyistFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId = sqllobbyistFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId = sqllobbyistFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqllobbyistDest.Where(sqllobbyistDest.VoterId, "=", sqlparmDestId);
            sqllobbyistFrom.Where(sqllobbyistFrom.VoterId, "=", sqlparmSourceId);
            sqllobbyistFrom.SqlDelete_QualifiedByJoin(sqlconn, sqllobbyistDest);
            sqllobbyistFrom.PrepareForReflexiveJoin_Reset(sqllobbyistDest);

            sqllobbyistFrom.SqlInitialize();
            sqllobbyistFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqllobbyistFrom.AltWhere(sqllobbyistFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqllobbyistFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Log(ExtCore_SqlConn sqlconn)
      {
         if (sqlvoterFrom.LogCount.Data != 0)
         {
            // get rid of any log records for voter/list that already exists in destination voter
            TrlCore_SqlTable_Log sqltableLog = new TrlCore_SqlTable_Log(context);
            sqltableLog.JoinOuter_ListVoter();
            sqltableLog.SelectColumn(sqltableLog.LogId);
            sqltableLog.SelectColumn(sqltableLog.OwnerId);
            sqltableLog.SelectColumn(sqltableLog.ListContactId);
            sqltableLog.SelectColumn(sqltableLog.sqllistvoter.ListHeaderId);
            sqltableLog.AltWhere(sqltableLog.OwnerType, "=", sqlvoterFrom.GetClassId());
            sqltableLog.AltWhereAnd(sqltableLog.OwnerId, "=", sqlvoterFrom.ContactId.Data);
            sqltableLog.WhereAndNotNull(sqltableLog.ListContactId);
            sqltableLog.SqlLoad(sqlconn);

            int intRow;
            for (intRow = 0; intRow < sqltableLog.dtable.Rows.Count; intRow++)
            {
               sqltableLog.GetData(intRow);
               sqllistvoterDest.FindRow(sqllistvoterDest.ListHeaderId,
                  sqltableLog.sqllistvoter.ListHeaderId.Data);
               if (sqllistvoterDest.drow != null)
                  sqltableLog.SqlDelete(sqlconn, sqltableLog.LogId.Data);
            }

            sqllogFrom.SqlInitialize();
            sqllogFrom.OwnerId.Data = sqlvoterDest.ContactId.Data;
            sqllogFrom.AltWhere(sqllogFrom.OwnerId, "=", sqlvoterFrom.ContactId.Data);
            sqllogFrom.SqlUpdate(sqlconn);
         }

         if (sqlvoterFrom.UserId.Data != 0)
         {
            sqllogFrom.SqlInitialize();
            sqllogFrom.CreateId.Data = sqlvoterDest.ContactId.Data;
            sqllogFrom.AltWhere(sqllogFrom.CreateId, "=", sqlvoterFrom.ContactId.Data);
            sqllogFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_MergeReferences(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesMergeReferences == false)
            return;
         if (sqlmergereferenceFrom.dtable.Rows.Count > 0)
         {
            sqlmergereferenceFrom.SqlInitialize();
            sqlmergereferenceFrom.CurrentVoterId.Data = sqlvoterDest.ContactId.Data;
            sqlmergereferenceFrom.AltWhere(sqlmergereferenceFrom.CurrentVoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlmergereferenceFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Order(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesEvents == false)
            return;
         if (sqlorderFrom.dtable.Rows.Count > 0)
         {
            sqlorderFrom.SqlInitialize();
            sqlorderFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlorderFrom.AltWhere(sqlorderFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlorderFrom.SqlUpdate(sqlconn);
         }

         if (sqlorderPaymentFrom.dtable.Rows.Count > 0)
         {
            sqlorderPaymentFrom.SqlInitialize();
            sqlorderPaymentFrom.VoterBuyerId.Data = sqlvoterDest.ContactId.Data;
            sqlorderPaymentFrom.AltWhere(sqlorderPaymentFrom.VoterBuyerId, "=", sqlvoterFrom.ContactId.Data);
            sqlorderPaymentFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Organization(ExtCore_SqlConn sqlconn)
      {
         if (sqlorganizationFrom.dtable.Rows.Count > 0)
         {
            if (sqlorganizationFrom.dtable.Rows.Count != 1)
               throw new ExtCore_Exception();

            if (sqlorganizationFrom.DateDatabaseEnd.NullValue == false)
            {
               throw new ExtCore_Exception("sqlvoterFrom.VoterId = " + sqlvoterFrom.ContactId.Data.ToString() +
                  ", sqlvoterdest.voterid = " + sqlvoterDest.ContactId.Data.ToString());
            }

            if (sqlorganizationFrom.DatabaseId.Data != 0)
               throw new ExtCore_Exception();

            if (sqlorganizationFrom.FECNumber.Text != "")
            {
               if (sqlorganizationDest.FECNumber.Text != "")
                  throw new ExtCore_Exception("fec number already set in destination organization record");

               // copy fields from source to destination
               sqlorganizationDest.FECNumber.Text = sqlorganizationFrom.FECNumber.Text;
               sqlorganizationDest.CD.Text = sqlorganizationFrom.CD.Text;
               sqlorganizationDest.FECDesignation.Text = sqlorganizationFrom.FECDesignation.Text;
               sqlorganizationDest.FECTypeDesignation.Text = sqlorganizationFrom.FECTypeDesignation.Text;
               sqlorganizationDest.CandidateOffice.Text = sqlorganizationFrom.CandidateOffice.Text;
               sqlorganizationDest.CandidateState.Text = sqlorganizationFrom.CandidateState.Text;
               sqlorganizationDest.FileFrequency.Text = sqlorganizationFrom.FileFrequency.Text;
               sqlorganizationDest.DateOrganized.Data = sqlorganizationFrom.DateOrganized.Data;
               sqlorganizationDest.OfficeTypeId.Data = sqlorganizationFrom.OfficeTypeId.Data;
               sqlorganizationDest.SqlUpdate(sqlconn, sqlorganizationDest.OrgId.Data);
            }

            sqlorganizationFrom.SqlDelete(sqlconn, sqlorganizationFrom.OrgId.Data);
         }
      }

      public void Merge_Payee(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesFinancial == false)
            return;
         if (sqlpayeeFrom.dtable.Rows.Count > 0)
         {
            sqlpayeeFrom.SqlInitialize();
            sqlpayeeFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlpayeeFrom.AltWhere(sqlpayeeFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlpayeeFrom.SqlUpdate(sqlconn);
         }

         sqlpayeeFrom.SqlInitialize();
         sqlpayeeFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
         sqlpayeeFrom.AltWhere(sqlpayeeFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
         sqlpayeeFrom.SqlUpdate(sqlconn);
      }

      public void Merge_PledgeDetail(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlpledgedetailFrom.dtable.Rows.Count > 0)
         {
            sqlpledgedetailFrom.SqlInitialize();
            sqlpledgedetailFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlpledgedetailFrom.AltWhere(sqlpledgedetailFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlpledgedetailFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_PledgeHeader(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlpledgeheaderFrom.dtable.Rows.Count > 0)
         {
            sqlpledgeheaderFrom.SqlInitialize();
            sqlpledgeheaderFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlpledgeheaderFrom.AltWhere(sqlpledgeheaderFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlpledgeheaderFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Poll(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesPolling == false)
            return;

         if (sqlvoterFrom.UserId.Data != 0)
         {
            TrlCore_SqlTable_Poll sqltableNew;
            sqltableNew = new TrlCore_SqlTable_Poll(context, true);
            sqltableNew.AuthorVoterId.Data = sqlvoterDest.ContactId.Data;
            sqltableNew.AltWhere(sqltableNew.AuthorVoterId, "=", sqlvoterFrom.ContactId.Data);
            sqltableNew.SqlUpdate(sqlconn);
         }
      }

      public void Merge_Registry(ExtCore_SqlConn sqlconn)
      {
         if (sqlvoterFrom.UserId.Data != 0)
         {
            ExtCore_SqlTable_Registry sqltableReg;
            sqltableReg = new ExtCore_SqlTable_Registry(context,
               context.global.sqldatabasePrimary, true);
            sqltableReg.AltWhere(sqltableReg.UserId, "=", sqlvoterFrom.ContactId.Data);
            sqltableReg.SqlDelete(sqlconn);
         }
      }

      public void Merge_SoftCredit(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlsoftcreditFrom.dtable.Rows.Count > 0)
         {
            sqlsoftcreditFrom.SqlInitialize();
            sqlsoftcreditFrom.ContactId.Data = sqlvoterDest.ContactId.Data;
            sqlsoftcreditFrom.AltWhere(sqlsoftcreditFrom.ContactId, "=", sqlvoterFrom.ContactId.Data);
            sqlsoftcreditFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_TimeLog(ExtCore_SqlConn sqlconn)
      {
         if (sqltimelogFrom.dtable.Rows.Count > 0)
         {
            sqltimelogFrom.SqlInitialize();
            sqltimelogFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqltimelogFrom.AltWhere(sqltimelogFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqltimelogFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_User(ExtCore_SqlConn sqlconn)
      {
         if (sqlvoterFrom.UserId.Data == 0)
            return;

         // break linkages in source voter
         //    there are two linkages through the user record 
         //       * the security key -- needed to log in
         //       * voter ID -- needed to show within the user tables
         int intUserIdSource = sqlvoterFrom.UserId.Data;
         if (sqlvoterDest.UserId.Data == 0)
         {
            // do a shift --make the destination voter record responsible for the user record
            sqlvoterFrom.UserId.Data = 0;
            sqlvoterFrom.UserId.NullValue_Actual = true;
            sqlvoterFrom.SqlUpdate(sqlconn, sqlvoterFrom.ContactId.Data);
            sqlvoterDest.UserId.Data = intUserIdSource;
            sqlvoterDest.SqlUpdate(sqlconn, sqlvoterDest.ContactId.Data);

            // set the voter id for the destination user to the destination voter
            TrlCore_SqlTable_User sql = new TrlCore_SqlTable_User(context, true)
            {
               VoterId = { Data = sqlvoterDest.ContactId.Data }
            };

            sql.SqlUpdate(sqlconn, sqlvoterDest.UserId.Data);
         }
         else
         {
            // destination voter already linked to a user record

            bool boolMergeUserRecord;
            // true when source and destination user records differ --
            //   the source user record is then deleted

            if (sqlvoterFrom.UserId.Data == sqlvoterDest.UserId.Data)
               boolMergeUserRecord = false;
            else
               boolMergeUserRecord = true;

            // break linkage from the source voter to its user record
            sqlvoterFrom.UserId.Data = 0;
            sqlvoterFrom.UserId.NullValue_Actual = true;
            sqlvoterFrom.SqlUpdate(sqlconn, sqlvoterFrom.ContactId.Data);

            // get rid of any user attribute assignment of the source user
            ExtCore_SqlTable_UserAttributeAssignment sqltableUAA =
               new ExtCore_SqlTable_UserAttributeAssignment(context);
            sqltableUAA.AltWhere(sqltableUAA.UserKey, "=", intUserIdSource);
            sqltableUAA.SqlDelete(sqlconn);

            if (boolMergeUserRecord)
               new TrlCore_SqlTable_User(context, true).SqlDelete(sqlconn, intUserIdSource);
         }
      }

      public void Merge_Voter(ExtCore_SqlConn sqlconn)
      {
         ExtCore_DescString descstr1;
         ExtCore_DescString descstr2;

         ExtCore_DescBool descbool1;
         ExtCore_DescBool descbool2;

         ExtCore_DescDecimal descdec1;
         ExtCore_DescDecimal descdec2;

         ExtCore_DescInteger descint1;
         ExtCore_DescInteger descint2;

         ExtCore_DescLong desclong1;
         ExtCore_DescLong desclong2;

         ExtCore_DescDateTime descdatetime1;
         ExtCore_DescDateTime descdatetime2;

         bool bool_1;
         bool bool_2;

         foreach (ExtCore_DescObj descobj1 in sqlvoterDest.SelectList)
         {
            switch (descobj1.ColumnId)
            {
               case ExtCore_Desc.Id.BirthDate:
                  if (sqlvoterFrom.BirthDate.NullValue)
                     continue;
                  if (sqlvoterDest.BirthDate.NullValue == false)
                  {
                     if (sqlvoterDest.BirthDate.Data == sqlvoterFrom.BirthDate.Data)
                        continue;
                     if ((sqlvoterDest.BirthDate.Data.Year - 100) == sqlvoterFrom.BirthDate.Data.Year)
                     {
                        // if the birth year is 100 years off from what it should be, then
                        //   replace dest date with the source date 
                        sqlvoterDest.BirthDate.Data = sqlvoterFrom.BirthDate.Data;
                        continue;
                     }
                     if (ExtCore_DateTime.IsLikelyYearOnly(context, sqlvoterDest.BirthDate.Data))
                     {
                        // likely that month/day can be obtained from source, 
                        sqlvoterDest.BirthDate.Data = sqlvoterFrom.BirthDate.Data;
                        continue;
                     }
                  }
                  break;

               case ExtCore_Desc.Id.VoterEmailAddress:
                  if (sqlvoterDest.EmailAddress.Text == "")
                  {
                     if (sqlvoterDest.AltEmailAddress.Text == "")
                     {
                        // both email slots in the destination contact are empty
                        // blindly shuffle in all of the source slot 1 into destination slot 1
                        SetColumn(sqlvoterDest.EmailAddress, sqlvoterFrom.EmailAddress);
                        SetColumn(sqlvoterDest.EmailListFlag, sqlvoterFrom.EmailListFlag);
                        SetColumn(sqlvoterDest.EmailUnsubscribed, sqlvoterFrom.EmailUnsubscribed);
                        SetColumn(sqlvoterDest.EmailBounced, sqlvoterFrom.EmailBounced);
                        SetColumn(sqlvoterDest.EmailEnabled, sqlvoterFrom.EmailEnabled);
                        SetColumn(sqlvoterDest.AltEmailAddress, sqlvoterFrom.AltEmailAddress);
                        SetColumn(sqlvoterDest.AltEmailListFlag, sqlvoterFrom.AltEmailListFlag);
                        SetColumn(sqlvoterDest.AltEmailUnsubscribed, sqlvoterFrom.AltEmailUnsubscribed);
                        SetColumn(sqlvoterDest.AltEmailBounced, sqlvoterFrom.AltEmailBounced);
                        SetColumn(sqlvoterDest.AltEmailEnabled, sqlvoterFrom.AltEmailEnabled);
                     }
                     else
                     {
                        // merge the source email 1 into destination slot 1; if that leaves it empty,
                        // use the source alt email unless it matches the destination alt email
                        SetColumn(sqlvoterDest.EmailAddress, sqlvoterFrom.EmailAddress);
                        SetColumn(sqlvoterDest.EmailListFlag, sqlvoterFrom.EmailListFlag);
                        SetColumn(sqlvoterDest.EmailUnsubscribed, sqlvoterFrom.EmailUnsubscribed);
                        SetColumn(sqlvoterDest.EmailBounced, sqlvoterFrom.EmailBounced);
                        SetColumn(sqlvoterDest.EmailEnabled, sqlvoterFrom.EmailEnabled);
                        if ((sqlvoterDest.EmailAddress.Text == "") && 
                           (sqlvoterDest.AltEmailAddress.Text.ToLower() != sqlvoterFrom.AltEmailAddress.Text.ToLower()))
                        {
                           SetColumn(sqlvoterDest.EmailAddress, sqlvoterFrom.AltEmailAddress);
                           SetColumn(sqlvoterDest.EmailListFlag, sqlvoterFrom.AltEmailListFlag);
                           SetColumn(sqlvoterDest.EmailUnsubscribed, sqlvoterFrom.AltEmailUnsubscribed);
                           SetColumn(sqlvoterDest.EmailBounced, sqlvoterFrom.AltEmailBounced);
                           SetColumn(sqlvoterDest.EmailEnabled, sqlvoterFrom.AltEmailEnabled);
                        }
                     }
                  }
                  else
                  {
                     // email address 1 in destination is already occupied
                     if (sqlvoterDest.EmailAddress.Text.ToLower() == sqlvoterFrom.EmailAddress.Text.ToLower())
                     {
                        // if the source email address 1 represents the same email as the 
                        //   destination email address 1, then just merge the subscribed
                        //   and email bounced flags
                        SetColumn(sqlvoterDest.EmailListFlag, sqlvoterFrom.EmailListFlag);
                        SetColumn(sqlvoterDest.EmailUnsubscribed, sqlvoterFrom.EmailUnsubscribed);
                        SetColumn(sqlvoterDest.EmailBounced, sqlvoterFrom.EmailBounced);
                        SetColumn(sqlvoterDest.EmailEnabled, sqlvoterFrom.EmailEnabled);
                        // if the dest alt email slot is empty,
                        //    blindly move the source alt email into the slot
                        if (sqlvoterDest.AltEmailAddress.Text == "")
                        {
                           SetColumn(sqlvoterDest.AltEmailAddress, sqlvoterFrom.AltEmailAddress);
                           SetColumn(sqlvoterDest.AltEmailListFlag, sqlvoterFrom.AltEmailListFlag);
                           SetColumn(sqlvoterDest.AltEmailUnsubscribed, sqlvoterFrom.AltEmailUnsubscribed);
                           SetColumn(sqlvoterDest.AltEmailBounced, sqlvoterFrom.AltEmailBounced);
                           SetColumn(sqlvoterDest.AltEmailEnabled, sqlvoterFrom.AltEmailEnabled);
                        }
                        else
                        {
                           if (sqlvoterFrom.AltEmailAddress.Text != "")
                              strLogLine += "\nField " + sqlvoterFrom.AltEmailAddress.DisplayName + 
                                 " data " + sqlvoterFrom.AltEmailAddress.QuotedText + " discarded.";
                        }
                     }
                     else
                     {
                        // if the destination email address 1 is already occupied, and the
                        // the source email address 1 is not the same, try to merge it into 
                        // the alt email address (if the dest alt email is not already occupied
                        if (sqlvoterDest.AltEmailAddress.Text == "")
                        {
                           if (sqlvoterFrom.EmailAddress.Text == "")
                           {
                              SetColumn(sqlvoterDest.AltEmailAddress, sqlvoterFrom.AltEmailAddress);
                              SetColumn(sqlvoterDest.AltEmailListFlag, sqlvoterFrom.AltEmailListFlag);
                              SetColumn(sqlvoterDest.AltEmailUnsubscribed, sqlvoterFrom.AltEmailUnsubscribed);
                              SetColumn(sqlvoterDest.AltEmailBounced, sqlvoterFrom.AltEmailBounced);
                              SetColumn(sqlvoterDest.AltEmailEnabled, sqlvoterFrom.AltEmailEnabled);
                           }
                           else
                           {
                              SetColumn(sqlvoterDest.AltEmailAddress, sqlvoterFrom.EmailAddress);
                              SetColumn(sqlvoterDest.AltEmailListFlag, sqlvoterFrom.EmailListFlag);
                              SetColumn(sqlvoterDest.AltEmailUnsubscribed, sqlvoterFrom.EmailUnsubscribed);
                              SetColumn(sqlvoterDest.AltEmailBounced, sqlvoterFrom.EmailBounced);
                              SetColumn(sqlvoterDest.AltEmailEnabled, sqlvoterFrom.EmailEnabled);
                           }
                        }
                        else
                        {
                           // destination voter is plump full -- make record of discarded data
                           if (sqlvoterFrom.EmailAddress.Text != "")
                              strLogLine += "\nField " + sqlvoterFrom.EmailAddress.DisplayName + 
                                 " data " + sqlvoterFrom.EmailAddress.QuotedText + " discarded.";
                           if (sqlvoterFrom.AltEmailAddress.Text != "")
                              strLogLine += "\nField " + sqlvoterFrom.AltEmailAddress.DisplayName + 
                                 " data " + sqlvoterFrom.AltEmailAddress.QuotedText + " discarded.";
                        }
                     }
                  }
                  sqlvoterDest.AssureSubscribedAndUnsubscribedAgree();
                  continue;

               // do not copy these columns
               case ExtCore_Desc.Id.ContactId:
               case ExtCore_Desc.Id.LockedBy:
               case ExtCore_Desc.Id.LockDateTime:
               case ExtCore_Desc.Id.CommitteePrimaryId:
               case ExtCore_Desc.Id.CommitteeSecondaryId:
               case ExtCore_Desc.Id.ColumnList_IfContributor:
               case ExtCore_Desc.Id.ColumnList_IfMajorDonor:
               case ExtCore_Desc.Id.ColumnList_IfVolunteer:
               case ExtCore_Desc.Id.HouseholdId:
               case ExtCore_Desc.Id.OfficeLandLine:
               case ExtCore_Desc.Id.UserId:
               case ExtCore_Desc.Id.TimeLogAllId:
               case ExtCore_Desc.Id.TimeLogSpecialEventsId:
               case ExtCore_Desc.Id.TimeLogVotingId:
               case ExtCore_Desc.Id.EmailListFlag:
               case ExtCore_Desc.Id.EmailUnsubscribed:
               case ExtCore_Desc.Id.EmailBounced2:
               case ExtCore_Desc.Id.EmailBounced2Reason:
               case ExtCore_Desc.Id.EmailEnabled:
               case ExtCore_Desc.Id.AltEmailListFlag:
               case ExtCore_Desc.Id.AltEmailUnsubscribed:
               case ExtCore_Desc.Id.AltEmailBounced:
               case ExtCore_Desc.Id.AltEmailBounced2:
               case ExtCore_Desc.Id.AltEmailBounced2Reason:
               case ExtCore_Desc.Id.AltEmailEnabled:
                  continue;
            }

            if (descobj1.DisplayName.StartsWith("Allow") ||
               descobj1.DisplayName.StartsWith("Misc") ||
               descobj1.DisplayName.StartsWith("Reuse/"))
            {
               continue;
            }

            ExtCore_DescObj descobj2;
            descobj2 = sqlvoterFrom.FindColumnWithinSelectedList(descobj1.ColumnId);

            if (descobj2 != null)
            {
               if (descobj1 is ExtCore_DescString)
               {
                  descstr1 = (ExtCore_DescString)descobj1;
                  descstr2 = (ExtCore_DescString)descobj2;
                  if (descobj1.ColumnId == ExtCore_Desc.Id.PhoneNumber)
                  {
                     if ((DataLossCouldOccur(sqlvoterDest.PhoneHome, sqlvoterFrom.PhoneHome)) &&
                        (sqlvoterFrom.PhoneHome.Text != sqlvoterDest.PhoneCell.Text))
                     {
                        if (sqlvoterDest.PhoneAlt.Text == "")
                        {
                           sqlvoterDest.PhoneAlt.Text = sqlvoterFrom.PhoneHome.Text;
                           sqlvoterDest.PhoneAltExt.Text = "<home phone of merge partner>";
                        }
                        else if (sqlvoterDest.PhoneAlt2.Text == "")
                        {
                           sqlvoterDest.PhoneAlt2.Text = sqlvoterFrom.PhoneHome.Text;
                           sqlvoterDest.PhoneAlt2Ext.Text = "<home phone of merge partner>";
                        }
                     }
                     if ((DataLossCouldOccur(sqlvoterDest.PhoneCell, sqlvoterFrom.PhoneCell)) &&
                        (sqlvoterFrom.PhoneCell.Text != sqlvoterDest.PhoneHome.Text))
                     {
                        if (sqlvoterDest.PhoneAlt.Text == "")
                        {
                           sqlvoterDest.PhoneAlt.Text = sqlvoterFrom.PhoneCell.Text;
                           sqlvoterDest.PhoneAltExt.Text = "<cell phone of merge partner>";
                        }
                        else if (sqlvoterDest.PhoneAlt2.Text == "")
                        {
                           sqlvoterDest.PhoneAlt2.Text = sqlvoterFrom.PhoneCell.Text;
                           sqlvoterDest.PhoneAlt2Ext.Text = "<cell phone of merge partner>";
                        }
                     }
                  }
                  // auto-create nicknames under some conditions
                  if ((descobj1.ColumnId == ExtCore_Desc.Id.FirstName) && 
                     (sqlvoterDest.FirstName.Text != "") &&
                     (sqlvoterFrom.FirstName.Text != "") &&
                     (sqlvoterDest.NickName.Text == "") &&
                     (sqlvoterFrom.NickName.Text == "") &&
                     (sqlvoterDest.FirstName.Text != sqlvoterFrom.FirstName.Text)
                     && (sqlvoterFrom.FirstName.Text.Length != 1))
                  {
                     sqlvoterFrom.NickName.Assign_Truncate(sqlvoterFrom.FirstName.Text);
                     SetColumn(sqlvoterDest.NickName, sqlvoterFrom.NickName);
                  }

                  // overwrite dest mid initial through source mid initial if the source mid initial
                  //    can be determined to be accurate, and the destination mid initial can be determined
                  //    to be a guess, or inaccurate
                  if ((descobj1.ColumnId == ExtCore_Desc.Id.MiddleInformalName) &&
                     (descstr1.Text.Length > 0) &&
                     (descstr2.Text.Length > 0))
                  {
                     bool_1 = false;
                     if (descstr1.Text.Length == 1)
                        bool_1 = true;
                     if ((descstr1.Text.Length == 2) && (descstr1.Text.EndsWith(".")))
                        bool_1 = true;

                     if (bool_1)
                     {
                        bool_2 = false;
                        if (descstr2.Text.Length == 1)
                           bool_2 = true;
                        if ((descstr2.Text.Length == 2) && (descstr2.Text.EndsWith(".")))
                           bool_2 = true;

                        if (bool_2 == false)
                        {
                           if (descstr1.Text[0] == descstr2.Text[0])
                           {
                              // dest is only an initial that matches the full source middle name
                              descstr1.Text = "";
                              SetColumn(descstr1, descstr2);
                              continue;
                           }
                        }
                     }
                  }

                  SetColumn(descstr1, descstr2);
               }
               else if (descobj1 is ExtCore_DescBool)
               {
                  descbool1 = (ExtCore_DescBool)descobj1;
                  descbool2 = (ExtCore_DescBool)descobj2;
                  if (descobj1.ColumnId == ExtCore_Desc.Id.ConfidentialAddressFlag)
                  {
                     if (descbool2.Data && (descbool1.Data == false))
                        descbool1.Data = true;
                  }
                  else
                     SetColumn(descbool1, descbool2);
               }
               else if (descobj1 is ExtCore_DescDecimal)
               {
                  descdec1 = (ExtCore_DescDecimal)descobj1;
                  descdec2 = (ExtCore_DescDecimal)descobj2;
                  SetColumn(descdec1, descdec2);
               }
               else if (descobj1 is ExtCore_DescInteger)
               {
                  descint1 = (ExtCore_DescInteger)descobj1;
                  descint2 = (ExtCore_DescInteger)descobj2;
                  SetColumn(descint1, descint2);
               }
               else if (descobj1 is ExtCore_DescLong)
               {
                  desclong1 = (ExtCore_DescLong)descobj1;
                  desclong2 = (ExtCore_DescLong)descobj2;
                  SetColumn(desclong1, desclong2);
               }
               else if (descobj1 is ExtCore_DescDateTime)
               {
                  descdatetime1 = (ExtCore_DescDateTime)descobj1;
                  descdatetime2 = (ExtCore_DescDateTime)descobj2;
                  SetColumn(descdatetime1, descdatetime2);
               }
               else if (descobj1 is ExtCore_DescImage)
               {
                  ExtCore_DescImage descimage1 = (ExtCore_DescImage)descobj1;
                  ExtCore_DescImage descimage2 = (ExtCore_DescImage)descobj2;
               }
               else
               {
                  throw new ExtCore_Exception();
               }
            }
         }

         if (sqlvoterDest.IsModified())
         {
            sqlvoterDest.UpdateContactId.AssignIfDifferent(context.global.LogonUserIdFromVoterTable);
            sqlvoterDest.UpdateDate.AssignIfDifferent(DateTime.Now.Date);
            sqlvoterDest.SqlUpdate(sqlconn, sqlvoterDest.ContactId.Data);
         }
      }

      public void Merge_VoterAddress(ExtCore_SqlConn sqlconn)
      {
         for (int intRow = 0; intRow < sqlvoteraddressFrom.dtable.Rows.Count; intRow++)
         {
            sqlvoteraddressFrom.GetData(intRow);
            sqlvoteraddressDest.FindRow(sqlvoteraddressDest.AddressId, sqlvoteraddressFrom.AddressId.Data);
            if (sqlvoteraddressDest.drow == null)
            {
               sqlvoteraddressFrom.ContactId.Data = sqlvoterDest.ContactId.Data;  // key change
               if (sqlvoteraddressFrom.Flag_DefaultDisplay.Data)
               {
                  if (sqlvoterDest.AddressDefaultDisplayId.Data == 0)
                     sqlvoterDest.AddressDefaultDisplayId.Data = sqlvoteraddressFrom.AddressId.Data;
                  else
                     sqlvoteraddressFrom.Flag_DefaultDisplay.Data = false;
               }
               if (sqlvoteraddressFrom.Flag_Mailing.Data)
               {
                  if (sqlvoterDest.AddressMailingId.Data == 0)
                     sqlvoterDest.AddressMailingId.Data = sqlvoteraddressFrom.AddressId.Data;
                  else
                     sqlvoteraddressFrom.Flag_Mailing.Data = false;
               }
               if (sqlvoteraddressFrom.Flag_MainHome.Data)
               {
                  if (sqlvoterDest.AddressMainHomeId.Data == 0)
                     sqlvoterDest.AddressMainHomeId.Data = sqlvoteraddressFrom.AddressId.Data;
                  else
                  {
                     sqlvoteraddressFrom.Flag_MainHome.Data = false;
                     sqlvoteraddressFrom.Flag_OtherHome.Data = true;
                  }
               }
               if (sqlvoteraddressFrom.Flag_MainWork.Data)
               {
                  if (sqlvoterDest.AddressMainWorkId.Data == 0)
                     sqlvoterDest.AddressMainWorkId.Data = sqlvoteraddressFrom.AddressId.Data;
                  else
                  {
                     sqlvoteraddressFrom.Flag_MainWork.Data = false;
                     sqlvoteraddressFrom.Flag_OtherWork.Data = true;
                  }
               }
               if (sqlvoteraddressFrom.Flag_Registration.Data)
               {
                  if (sqlvoterDest.AddressRegistrationId.Data == 0)
                     sqlvoterDest.AddressRegistrationId.Data = sqlvoteraddressFrom.AddressId.Data;
                  else
                     sqlvoteraddressFrom.Flag_Registration.Data = false;
               }
               sqlvoteraddressFrom.SqlUpdate(sqlconn, sqlvoteraddressFrom.ContactAddressId.Data);
            }
            else
            {
               bool boolUpdate = false;

               if (sqlvoteraddressFrom.Flag_DefaultDisplay.Data && (sqlvoterDest.AddressDefaultDisplayId.Data == 0))
               {
                  // move the default flag to the existing matched address and keep it 
                  sqlvoterDest.AddressDefaultDisplayId.Data = sqlvoteraddressFrom.AddressId.Data;
                  sqlvoteraddressDest.Flag_DefaultDisplay.Data = true;
                  boolUpdate = true;
               }

               if (sqlvoteraddressFrom.Flag_Mailing.Data && (sqlvoterDest.AddressMailingId.Data == 0))
               {
                  // move the mailing flag to the existing matched address and keep it
                  sqlvoterDest.AddressMailingId.Data = sqlvoteraddressFrom.AddressId.Data;
                  sqlvoteraddressDest.Flag_Mailing.Data = true;
                  boolUpdate = true;
               }

               if (sqlvoteraddressFrom.Flag_MainHome.Data)
               {
                  if (sqlvoterDest.AddressMainHomeId.Data == 0)
                  {
                     // move the main home flag to the existing matched address and keep it
                     sqlvoterDest.AddressMainHomeId.Data = sqlvoteraddressFrom.AddressId.Data;
                     sqlvoteraddressDest.Flag_MainHome.Data = true;
                     sqlvoteraddressDest.Flag_OtherHome.AssignIfDifferent(false);
                     boolUpdate = true;
                  }
                  else
                  {
                     if (sqlvoterDest.AddressMainHomeId.Data != sqlvoteraddressDest.AddressId.Data)
                        sqlvoteraddressDest.Flag_OtherHome.AssignIfDifferent(true, ref boolUpdate);
                  }
               }
               if (sqlvoteraddressFrom.Flag_MainWork.Data)
               {
                  if (sqlvoterDest.AddressMainWorkId.Data == 0)
                  {
                     // move the main job flag to the existing matched address and keep it
                     sqlvoterDest.AddressMainWorkId.Data = sqlvoteraddressFrom.AddressId.Data;
                     sqlvoteraddressDest.Flag_MainWork.Data = true;
                     sqlvoteraddressDest.Flag_OtherWork.AssignIfDifferent(false);
                     boolUpdate = true;
                  }
                  else
                  {
                     if (sqlvoterDest.AddressMainWorkId.Data != sqlvoteraddressDest.AddressId.Data)
                        sqlvoteraddressDest.Flag_OtherWork.AssignIfDifferent(true, ref boolUpdate);
                  }
               }

               if (sqlvoteraddressFrom.Flag_Registration.Data && (sqlvoterDest.AddressRegistrationId.Data == 0))
               {
                  // move the registration flag to the existing matched address and keep it
                  sqlvoterDest.AddressRegistrationId.Data = sqlvoteraddressFrom.AddressId.Data;
                  sqlvoteraddressDest.Flag_Registration.Data = true;
                  boolUpdate = true;
               }

               if (boolUpdate)
                  sqlvoteraddressDest.SqlUpdate(sqlconn, sqlvoteraddressDest.ContactAddressId.Data);

               sqlvoteraddressFrom.SqlDelete(sqlconn, sqlvoteraddressFrom.ContactAddressId.Data);
            }
         }
      }

      public void Merge_VoterAttribute(ExtCore_SqlConn sqlconn)
      {
         if (sqlvoterattributeassignmentFrom.dtable.Rows.Count > 0)
         {
            // get rid of any voter attribute assignment for voter/attribute that already exists in this voter
            sqlvoterattributeassignmentFrom.PrepareForReflexiveJoin(sqlvoterattributeassignmentDest);
            sqlvoterattributeassignmentFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId =
               sqlvoterattributeassignmentFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId =
               sqlvoterattributeassignmentFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqlvoterattributeassignmentDest.Where(sqlvoterattributeassignmentDest.ContactId, "=", sqlparmDestId);
            sqlvoterattributeassignmentDest.WhereAnd(sqlvoterattributeassignmentDest.AttributeId, "=",
               sqlvoterattributeassignmentFrom.AttributeId);
            sqlvoterattributeassignmentFrom.Where(sqlvoterattributeassignmentFrom.ContactId, "=",
               sqlparmSourceId);
            sqlvoterattributeassignmentFrom.SqlDelete_QualifiedByJoin(sqlconn, sqlvoterattributeassignmentDest);
            sqlvoterattributeassignmentFrom.PrepareForReflexiveJoin_Reset(sqlvoterattributeassignmentDest);

            sqlvoterattributeassignmentFrom.SqlInitialize();
            sqlvoterattributeassignmentFrom.ContactId.Data = sqlvoterDest.ContactId.Data;
            sqlvoterattributeassignmentFrom.AltWhere(sqlvoterattributeassignmentFrom.ContactId, "=",
               sqlvoterFrom.ContactId.Data);
            sqlvoterattributeassignmentFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterCommittee(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesVoterAssignments == false)
            return;

         if (sqlvotercommitteeFrom.dtable.Rows.Count > 0)
         {
            // delete any unique combinations of committee/voter that already exist in the destination contact
            //    this can arise if the destination voter had previously been designated as an officer, a contact
            sqlvotercommitteeFrom.PrepareForReflexiveJoin(sqlvotercommitteeDest);
            sqlvotercommitteeFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId = sqlvotercommitteeFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId = sqlvotercommitteeFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqlvotercommitteeDest.Where(sqlvotercommitteeDest.VoterId, "=", sqlparmDestId);
            sqlvotercommitteeDest.WhereAnd(sqlvotercommitteeDest.CommitteeId, "=",
               sqlvotercommitteeFrom.CommitteeId);
            sqlvotercommitteeFrom.Where(sqlvotercommitteeFrom.VoterId, "=", sqlparmSourceId);
            sqlvotercommitteeFrom.SqlDelete_QualifiedByJoin(sqlconn, sqlvotercommitteeDest);
            sqlvotercommitteeFrom.PrepareForReflexiveJoin_Reset(sqlvotercommitteeDest);

            sqlvotercommitteeFrom.SqlInitialize();
            sqlvotercommitteeFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvotercommitteeFrom.AltWhere(sqlvotercommitteeFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvotercommitteeFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterDocument(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesGallery == false)
            return;
         if (sqlvoterdocumentFrom.dtable.Rows.Count > 0)
         {
            // delete any unique combinations of voter document/voter that already exist in the destination contact
            sqlvoterdocumentFrom.PrepareForReflexiveJoin(sqlvoterdocumentDest);
            sqlvoterdocumentFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId = sqlvoterdocumentFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId = sqlvoterdocumentFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqlvoterdocumentDest.Where(sqlvoterdocumentDest.OwnerId, "=", sqlparmDestId);
            sqlvoterdocumentDest.WhereAnd(sqlvoterdocumentDest.DocumentId, "=",
               sqlvoterdocumentFrom.DocumentId);
            sqlvoterdocumentFrom.Where(sqlvoterdocumentFrom.OwnerId, "=", sqlparmSourceId);
            sqlvoterdocumentFrom.SqlDelete_QualifiedByJoin(sqlconn, sqlvoterdocumentDest);
            sqlvoterdocumentFrom.PrepareForReflexiveJoin_Reset(sqlvoterdocumentDest);

            sqlvoterdocumentFrom.SqlInitialize();
            sqlvoterdocumentFrom.OwnerId.Data = sqlvoterDest.ContactId.Data;
            sqlvoterdocumentFrom.AltWhere(sqlvoterdocumentFrom.OwnerId, "=", sqlvoterFrom.ContactId.Data);
            sqlvoterdocumentFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterEvent(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesEvents == false)
            return;
         if (sqlvotereventFrom.dtable.Rows.Count > 0)
         {
            // delete any unique combinations of event/voter that already exist in voter eventattendee/eventinvitee
            sqlvotereventFrom.PrepareForReflexiveJoin(sqlvotereventDest);
            sqlvotereventFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId = sqlvotereventFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId = sqlvotereventFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqlvotereventDest.Where(sqlvotereventDest.VoterId, "=", sqlparmDestId);
            sqlvotereventDest.WhereAnd(sqlvotereventDest.EventId, "=", sqlvotereventFrom.EventId);
            sqlvotereventFrom.Where(sqlvotereventFrom.VoterId, "=", sqlparmSourceId);
            sqlvotereventFrom.SqlDelete_QualifiedByJoin(sqlconn, sqlvotereventDest);
            sqlvotereventFrom.PrepareForReflexiveJoin_Reset(sqlvotereventDest);

            sqlvotereventFrom.SqlInitialize();
            sqlvotereventFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvotereventFrom.AltWhere(sqlvotereventFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvotereventFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterEvent_GuestOf(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesEvents == false)
            return;
         if (sqlvotereventGuestOfFrom.dtable.Rows.Count > 0)
         {
            // delete any unique combinations of event/voter that already exist in voter eventattendee/eventinvitee
            sqlvotereventGuestOfFrom.PrepareForReflexiveJoin(sqlvotereventGuestOfDest);
            sqlvotereventGuestOfFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId = sqlvotereventGuestOfFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId = sqlvotereventGuestOfFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqlvotereventGuestOfDest.Where(sqlvotereventGuestOfDest.GuestOfVoterId, "=", sqlparmDestId);
            sqlvotereventGuestOfDest.WhereAnd(sqlvotereventGuestOfDest.EventId, "=", sqlvotereventGuestOfFrom.EventId);
            sqlvotereventGuestOfFrom.Where(sqlvotereventGuestOfFrom.GuestOfVoterId, "=", sqlparmSourceId);
            sqlvotereventGuestOfFrom.SqlDelete_QualifiedByJoin(sqlconn, sqlvotereventGuestOfDest);
            sqlvotereventGuestOfFrom.PrepareForReflexiveJoin_Reset(sqlvotereventGuestOfDest);

            sqlvotereventGuestOfFrom.SqlInitialize();
            sqlvotereventGuestOfFrom.GuestOfVoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvotereventGuestOfFrom.AltWhere(sqlvotereventGuestOfFrom.GuestOfVoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvotereventGuestOfFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterEventTicket(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesEvents == false)
            return;
         if (sqlvotereventticketFrom.dtable.Rows.Count > 0)
         {
            sqlvotereventticketFrom.SqlInitialize();
            sqlvotereventticketFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvotereventticketFrom.AltWhere(sqlvotereventticketFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvotereventticketFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterHistory(ExtCore_SqlConn sqlconn)
      {
         if (sqlvoterhistoryFrom.dtable.Rows.Count > 0)
         {
            // delete any entries about vote history by merged voter for the same election as main already has
            sqlvoterhistoryFrom.PrepareForReflexiveJoin(sqlvoterhistoryDest);
            sqlvoterhistoryFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId = sqlvoterhistoryFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId = sqlvoterhistoryFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqlvoterhistoryDest.Where(sqlvoterhistoryDest.VoterId, "=", sqlparmDestId);
            sqlvoterhistoryDest.WhereAnd(sqlvoterhistoryDest.VoterElectionId, "=",
               sqlvoterhistoryFrom.VoterElectionId);
            sqlvoterhistoryFrom.Where(sqlvoterhistoryFrom.VoterId, "=", sqlparmSourceId);
            sqlvoterhistoryFrom.SqlDelete_QualifiedByJoin(sqlconn, sqlvoterhistoryDest);
            sqlvoterhistoryFrom.PrepareForReflexiveJoin_Reset(sqlvoterhistoryDest);

            sqlvoterhistoryFrom.SqlInitialize();
            sqlvoterhistoryFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvoterhistoryFrom.AltWhere(sqlvoterhistoryFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvoterhistoryFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterIDs(ExtCore_SqlConn sqlconn)
      {
         if (sqlvoterFrom.UserId.Data == 0)
            return;
         TrlCore_SqlTable_Voter sqltableT = new TrlCore_SqlTable_Voter(context);
         sqltableT.SelectColumn(sqltableT.CreateContactId);
         sqltableT.SelectColumn(sqltableT.UpdateContactId);
         sqltableT.CreateContactId.Data = sqlvoterDest.ContactId.Data;
         sqltableT.AltWhere(sqltableT.CreateContactId, "=", sqlvoterFrom.ContactId.Data);
         sqltableT.SqlUpdate(sqlconn);
         sqltableT.SqlInitialize();
         sqltableT.UpdateContactId.Data = sqlvoterDest.ContactId.Data;
         sqltableT.AltWhere(sqltableT.UpdateContactId, "=", sqlvoterFrom.ContactId.Data);
         sqltableT.SqlUpdate(sqlconn);
      }

      public void Merge_VoterImage(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesGallery == false)
            return;
         if (sqlvoterimageFrom.dtable.Rows.Count > 0)
         {
            sqlvoterimageFrom.SqlInitialize();
            sqlvoterimageFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvoterimageFrom.AltWhere(sqlvoterimageFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvoterimageFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterInclude(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesIncludeFacility == false)
            return;
         if (sqlvoterincludeFrom.dtable.Rows.Count > 0)
         {
            // delete any unique combinations of include/person that already exist in this contact
            sqlvoterincludeFrom.PrepareForReflexiveJoin(sqlvoterincludeDest);
            sqlvoterincludeFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId = sqlvoterincludeFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId = sqlvoterincludeFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqlvoterincludeDest.Where(sqlvoterincludeDest.ObjectKey, "=", sqlparmDestId);
            sqlvoterincludeDest.WhereAnd(sqlvoterincludeDest.SubjectKey, "=", sqlvoterincludeFrom.SubjectKey);
            sqlvoterincludeFrom.Where(sqlvoterincludeFrom.ObjectKey, "=", sqlparmSourceId);
            sqlvoterincludeFrom.SqlDelete_QualifiedByJoin(sqlconn, sqlvoterincludeDest);
            sqlvoterincludeFrom.PrepareForReflexiveJoin_Reset(sqlvoterincludeDest);

            sqlvoterincludeFrom.SqlInitialize();
            sqlvoterincludeFrom.ObjectKey.Data = sqlvoterDest.ContactId.Data;
            sqlvoterincludeFrom.AltWhere(sqlvoterincludeFrom.ObjectKey, "=", sqlvoterFrom.ContactId.Data);
            sqlvoterincludeFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterLawnSign(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesLawnSigns == false)
            return;

         if (sqlvoterlawnsignFrom.dtable.Rows.Count > 0)
         {
            sqlvoterlawnsignFrom.SqlInitialize();
            sqlvoterlawnsignFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvoterlawnsignFrom.AltWhere(sqlvoterlawnsignFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvoterlawnsignFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterMarketingNotion(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesEvents == false)
            return;
         if (sqlvotermarketingnotionfrom.dtable.Rows.Count > 0)
         {
            sqlvotermarketingnotionfrom.SqlInitialize();
            sqlvotermarketingnotionfrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvotermarketingnotionfrom.AltWhere(sqlvotermarketingnotionfrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvotermarketingnotionfrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterMatch(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesContributions == false)
            return;
         if (sqlvotermatchFrom.dtable.Rows.Count == 0)
            return;

         if (sqlvotermatchFrom.dtable.Rows.Count > 1)
            throw new ExtCore_Exception("More than one contact match record present -- this should never happen.");

         sqlvotermatchFrom.GetData(0);

         TrlCore_SqlTable_VoterMatch sqltable = new TrlCore_SqlTable_VoterMatch(context, true);
         sqltable.AltWhere(sqltable.VoterId, "=", sqlvoterDest.ContactId.Data);
         sqltable.SqlLoad(sqlconn);
         if (sqltable.dtable.Rows.Count != 0)
            sqlvotermatchFrom.SqlDelete(sqlconn, sqlvotermatchFrom.VoterMatchId.Data);
         else
         {
            sqlvotermatchFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvotermatchFrom.SqlUpdate(sqlconn, sqlvotermatchFrom.VoterMatchId.Data);
         }
      }

      public void Merge_VoterPoll(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesPolling == false)
            return;
         if (sqlvoterpollFrom.dtable.Rows.Count > 0)
         {
            sqlvoterpollFrom.SqlInitialize();
            sqlvoterpollFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvoterpollFrom.AltWhere(sqlvoterpollFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvoterpollFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterPollAnswer(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesPolling == false)
            return;
         if (sqlvoterpollanswerFrom.dtable.Rows.Count > 0)
         {
            sqlvoterpollanswerFrom.SqlInitialize();
            sqlvoterpollanswerFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvoterpollanswerFrom.AltWhere(sqlvoterpollanswerFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvoterpollanswerFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterPollQuestion(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesPolling == false)
            return;
         if (sqlvoterpollquestionFrom.dtable.Rows.Count > 0)
         {
            sqlvoterpollquestionFrom.SqlInitialize();
            sqlvoterpollquestionFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvoterpollquestionFrom.AltWhere(sqlvoterpollquestionFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvoterpollquestionFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterRelation(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesRelations == false)
            return;

         // procedure:
         // 1) scan relationships for destination voter for any marked PrimaryContact
         // 2) if one is found, clear the PrimaryContact flags of the relationship entries
         //    connected to the source voter
         // 3) do the rename
         TrlCore_SqlTable_VoterRelation sqltableVR =
            new TrlCore_SqlTable_VoterRelation(context);
         sqltableVR.SelectAll();
         int intRow;
         bool boolLookPrimaryContact = false;
         for (intRow = 0; intRow < sqlvoterrelationDest.dtable.Rows.Count; intRow++)
         {
            sqlvoterrelationDest.GetData(intRow);
            if (sqlvoterrelationDest.PrimaryContact.Data)
            {
               boolLookPrimaryContact = true;
               break;
            }
         }

         if (sqlvoterrelationFrom.dtable.Rows.Count > 0)
         {
            sqlvoterrelationFrom.SqlInitialize();
            sqlvoterrelationFrom.SubjectVoterKey.Data = sqlvoterDest.ContactId.Data;
            if (boolLookPrimaryContact)
               sqlvoterrelationFrom.PrimaryContact.Data = false;
            sqlvoterrelationFrom.AltWhere(sqlvoterrelationFrom.SubjectVoterKey, "=",
               sqlvoterFrom.ContactId.Data);
            sqlvoterrelationFrom.SqlUpdate(sqlconn);
         }

         if (sqlvoterrelation2From.dtable.Rows.Count > 0)
         {
            sqlvoterrelation2From.SqlInitialize();
            sqlvoterrelation2From.ObjectVoterKey.Data = sqlvoterDest.ContactId.Data;
            sqlvoterrelation2From.AltWhere(sqlvoterrelation2From.ObjectVoterKey, "=",
               sqlvoterFrom.ContactId.Data);
            sqlvoterrelation2From.SqlUpdate(sqlconn);
         }
      }

      public void Merge_VoterUser(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_UsesVoterAssignments == false)
            return;
         if (sqlvoteruserFrom.dtable.Rows.Count > 0)
         {
            // delete any unique combinations of user/userrole that already exist in the destination contact
            // this can arise if the destination voter had previously been designated as an officer, a contact
            sqlvoteruserFrom.PrepareForReflexiveJoin(sqlvoteruserDest);
            sqlvoteruserFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestId = sqlvoteruserFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmSourceId = sqlvoteruserFrom.AddParm_Integer(sqlvoterFrom.ContactId.Data);
            sqlvoteruserDest.Where(sqlvoteruserDest.VoterId, "=", sqlparmDestId);
            sqlvoteruserDest.WhereAnd(sqlvoteruserDest.UserId, "=", sqlvoteruserFrom.UserId);
            sqlvoteruserFrom.Where(sqlvoteruserFrom.VoterId, "=", sqlparmSourceId);
            sqlvoteruserFrom.SqlDelete_QualifiedByJoin(sqlconn, sqlvoteruserDest);
            sqlvoteruserFrom.PrepareForReflexiveJoin_Reset(sqlvoteruserDest);

            sqlvoteruserFrom.SqlInitialize();
            sqlvoteruserFrom.VoterId.Data = sqlvoterDest.ContactId.Data;
            sqlvoteruserFrom.AltWhere(sqlvoteruserFrom.VoterId, "=", sqlvoterFrom.ContactId.Data);
            sqlvoteruserFrom.SqlUpdate(sqlconn);
         }

         if ((sqlvoterFrom.UserId.Data != 0) && (sqlvoterDest.UserId.Data != 0))
         {
            // delete any unique combos of voter / user from source voter / user that already
            //      appear in destination voter / user
            sqlvoteruserFrom.PrepareForReflexiveJoin(sqlvoteruserDest);
            sqlvoteruserFrom.CreateParmList();
            ExtCore_SqlParm sqlparmDestContactId = sqlvoteruserFrom.AddParm_Integer(sqlvoterDest.ContactId.Data);
            ExtCore_SqlParm sqlparmDestUserId = sqlvoteruserFrom.AddParm_Integer(sqlvoterDest.UserId.Data);
            ExtCore_SqlParm sqlparmSourceUserId = sqlvoteruserFrom.AddParm_Integer(sqlvoterFrom.UserId.Data);
            sqlvoteruserDest.Where(sqlvoteruserDest.VoterId, "=", sqlvoteruserFrom.VoterId);
            sqlvoteruserDest.WhereAnd(sqlvoteruserDest.UserId, "=", sqlparmDestUserId);
            sqlvoteruserFrom.Where(sqlvoteruserFrom.UserId, "=", sqlparmSourceUserId);
            sqlvoteruserFrom.SqlDelete_QualifiedByJoin(sqlconn, sqlvoteruserDest);
            sqlvoteruserFrom.PrepareForReflexiveJoin_Reset(sqlvoteruserDest);

            sqlvoteruserFrom.SqlInitialize();
            sqlvoteruserFrom.UserId.Data = sqlvoterDest.UserId.Data;
            sqlvoteruserFrom.AltWhere(sqlvoteruserFrom.UserId, "=", sqlvoterFrom.UserId.Data);
            sqlvoteruserFrom.SqlUpdate(sqlconn);
         }
      }

      public void Merge_WhenAvailable(ExtCore_SqlConn sqlconn)
      {
      }

      public void PrepareTables()
      {
         sqlvoterDest = new TrlCore_SqlTable_Voter(context);
         if (IncludeRecordCountDescriptors)
            sqlvoterDest.CreateRecordCountDescriptors();

         sqlhouseholdDest = sqlvoterDest.JoinOuter_Household();

         sqlvoterFrom = new TrlCore_SqlTable_Voter(context);
         if (IncludeRecordCountDescriptors)
            sqlvoterFrom.CreateRecordCountDescriptors();
         sqlhouseholdFrom = sqlvoterFrom.JoinOuter_Household();

         if (sqlvoterFrom.sqldatabase.IsLicense)
         {
            sqlorganizationFrom = new TrlCore_SqlTable_Organization(context);
            sqlorganizationDest = new TrlCore_SqlTable_Organization(context);
            sqldemoFrom = new TrlCore_SqlTable_Demo(context);
            sqldemoparticipantFrom = new TrlCore_SqlTable_DemoParticipant(context);
            sqlfecfileFrom = new TrlCore_SqlTable_FecFile(context);
            sqlclientsessionFrom = new TrlCore_SqlTable_ClientSession(context);
         }

         if (Assumption_UsesContributions)
         {
            sqlcontributionFrom = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionBundlerFrom = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionFriendFrom = new TrlCore_SqlTable_Contribution(context);
            sqlpledgedetailFrom = new TrlCore_SqlTable_PledgeDetail(context);
            sqlpledgeheaderFrom = new TrlCore_SqlTable_PledgeHeader(context);
            sqlcontributionpledgeFrom = new TrlCore_SqlTable_PledgeContribution(context);
            sqlcontributionrefundFrom = new TrlCore_SqlTable_ContributionRefund(context);
            if (context.global.SupportSoftCredits)
               sqlsoftcreditFrom = new TrlCore_SqlTable_SoftCredit(context);
            sqlcontributionmatchPrimaryFrom = new TrlCore_SqlTable_ContributionMatch(context);
            sqlcontributionmatchSecondaryFrom = new TrlCore_SqlTable_ContributionMatch(context);
            sqlvotermatchFrom = new TrlCore_SqlTable_VoterMatch(context);
         }

         if (Assumption_UsesCanvassing)
         {
            sqllistaddressCanvassedByFrom = new TrlCore_SqlTable_ListAddress(context);
            sqllistassignmentDest = new TrlCore_SqlTable_ListAssignment(context);
            sqllistassignmentFrom = new TrlCore_SqlTable_ListAssignment(context);
            sqllistvoterDest = new TrlCore_SqlTable_ListVoter(context);
            sqllistvoterFrom = new TrlCore_SqlTable_ListVoter(context);
            sqllistvoterCanvassedByFrom = new TrlCore_SqlTable_ListVoter(context);
         }

         if (Assumption_UsesFinancial)
         {
            sqlloanguaranteeFrom = new TrlCore_SqlTable_LoanGuarantee(context);
            sqlpayeeFrom = new TrlCore_SqlTable_Payee(context);
         }

         sqllogFrom = new TrlCore_SqlTable_Log(context);

         if (Assumption_UsesEmail)
         {
            sqlemailclickedlinkFrom = new TrlCore_SqlTable_EmailClickedLink(context);
            sqlemailmessageFrom = new TrlCore_SqlTable_EmailMessage(context);
         }

         if (Assumption_UsesFinancial)
         {
            sqllobbyistDest = new TrlCore_SqlTable_Lobbyist(context);
            sqllobbyistFrom = new TrlCore_SqlTable_Lobbyist(context);
         }

         if (Assumption_UsesMergeReferences)
            sqlmergereferenceFrom = new TrlCore_SqlTable_MergeReference(context);

         if (Assumption_UsesEvents)
         {
            sqlorderFrom = new TrlCore_SqlTable_Order(context);
            sqlorderPaymentFrom = new TrlCore_SqlTable_Order(context);
            sqlvotereventDest = new TrlCore_SqlTable_EventVoter(context);
            sqlvotereventFrom = new TrlCore_SqlTable_EventVoter(context);
            sqlvotereventGuestOfDest = new TrlCore_SqlTable_EventVoter(context);
            sqlvotereventGuestOfFrom = new TrlCore_SqlTable_EventVoter(context);
            sqlvotereventticketDest = new TrlCore_SqlTable_EventTicket(context);
            sqlvotereventticketFrom = new TrlCore_SqlTable_EventTicket(context);
            sqlvotermarketingnotionfrom = new TrlCore_SqlTable_Legacy_VoterNotion(context);
         }

         sqltimelogDest = new TrlCore_SqlTable_TimeLog(context);
         sqltimelogFrom = new TrlCore_SqlTable_TimeLog(context);
         sqlsessionFrom = new ExtCore_SqlTable_UserSession(context);

         sqlvoteraddressDest = new TrlCore_SqlTable_VoterAddress(context);
         sqlvoteraddressDest.Join_Address();
         sqlvoteraddressFrom = new TrlCore_SqlTable_VoterAddress(context);
         sqlvoteraddressFrom.Join_Address();

         sqlvoterattributeassignmentDest = new TrlCore_SqlTable_VoterAttributeAssignment(context);
         sqlvoterattributeassignmentFrom = new TrlCore_SqlTable_VoterAttributeAssignment(context);

         sqldonorsearchdataFrom = new TrlCore_SqlTable_DonorSearchData(context);

         if (Assumption_UsesVoterAssignments)
         {
            sqlvotercommitteeDest = new TrlCore_SqlTable_VoterCommittee(context);
            sqlvotercommitteeFrom = new TrlCore_SqlTable_VoterCommittee(context);
            sqlvoteruserDest = new TrlCore_SqlTable_VoterUser(context);
            sqlvoteruserFrom = new TrlCore_SqlTable_VoterUser(context);
         }

         if (Assumption_UsesGallery)
         {
            sqlvoterdocumentDest = new TrlCore_SqlTable_VoterDocument(context);
            sqlvoterdocumentFrom = new TrlCore_SqlTable_VoterDocument(context);
            sqlvoterimageFrom = new TrlCore_SqlTable_VoterImage(context);
         }

         sqlvoterhistoryDest = new TrlCore_SqlTable_VoterHistory(context);
         sqlvoterhistoryFrom = new TrlCore_SqlTable_VoterHistory(context);

         if (Assumption_UsesIncludeFacility)
         {
            sqlvoterincludeDest = new TrlCore_SqlTable_VoterInclude(context);
            sqlvoterincludeFrom = new TrlCore_SqlTable_VoterInclude(context);
         }

         if (Assumption_UsesLawnSigns)
            sqlvoterlawnsignFrom = new TrlCore_SqlTable_VoterLawnSign(context);

         if (Assumption_UsesPolling)
         {
            sqlvoterpollFrom = new TrlCore_SqlTable_VoterPoll(context);
            sqlvoterpollquestionFrom = new TrlCore_SqlTable_VoterPollQuestion(context);
            sqlvoterpollanswerFrom = new TrlCore_SqlTable_VoterPollAnswer(context);
         }

         if (Assumption_UsesRelations)
         {
            sqlvoterrelationDest = new TrlCore_SqlTable_VoterRelation(context);
            sqlvoterrelationFrom = new TrlCore_SqlTable_VoterRelation(context);
            sqlvoterrelation2Dest = new TrlCore_SqlTable_VoterRelation(context);
            sqlvoterrelation2From = new TrlCore_SqlTable_VoterRelation(context);
         }

         if (Assumption_MightMergeOfficer)
         {
            sqlcommitteeFrom = new TrlCore_SqlTable_Committee(context);
         }

         SelectColumns();

         sqlsessionFrom.CreateDataTable();
      }

      public void Read(ExtCore_SqlConn sqlconn, int intVoterId, int intVoterFromId)
      {
         ExtCore_SqlGroupRead sqlgroupread;
         ExtCore_SqlParm sqlparmFEC = null;

         if (sqlvoterDest == null)
            PrepareTables();

         DestVoterId = intVoterId;
         SourceVoterId = intVoterFromId;

         if (sqlvoterFrom.sqldatabase.IsLicense)
         {
            sqlorganizationFrom.AltWhere(sqlorganizationFrom.VoterId, "=", intVoterFromId);
            sqlorganizationFrom.SqlReadConditional(sqlconn);
            if (sqlorganizationFrom.dtable.Rows.Count > 1)
               throw new ExtCore_Exception();


            sqlorganizationDest.AltWhere(sqlorganizationDest.VoterId, "=", intVoterId);
            sqlorganizationDest.SqlReadConditional(sqlconn);
            if (sqlorganizationDest.dtable.Rows.Count > 1)
               throw new ExtCore_Exception();
         }

         sqlgroupread = new ExtCore_SqlGroupRead(context);
         ExtCore_SqlParm sqlparmVoter = sqlgroupread.AddParm_Integer(intVoterId);
         ExtCore_SqlParm sqlparmFromVoter = sqlgroupread.AddParm_Integer(intVoterFromId);
         ExtCore_SqlParm sqlparmFromVoterUserId = sqlgroupread.AddParm_Integer(sqlvoterFrom.UserId.Data);
         if (sqlvoterFrom.sqldatabase.IsLicense)
         {
            if ((sqlorganizationFrom.OrgId.Data != 0) &&
               (sqlorganizationFrom.FECNumber.Text != ""))
            {
               sqlparmFEC = sqlgroupread.AddParm_Integer(sqlorganizationFrom.OrgId.Data);
            }
         }

         sqlgroupread.Read(sqlvoterDest, sqlvoterDest.SelectID_New(sqlparmVoter));
         sqlgroupread.Read(sqlvoteraddressDest, sqlvoteraddressDest.SelectRowsForVoter(sqlparmVoter));

         if (Assumption_UsesRelations)
         {
            sqlgroupread.Read(sqlvoterrelationDest, sqlvoterrelationDest.SelectRowsForSubject(sqlparmVoter));
            sqlgroupread.Read(sqlvoterrelation2Dest,
               sqlvoterrelation2Dest.SelectRowsForObject(sqlparmVoter));
         }

         sqlgroupread.Read(sqlvoterFrom, sqlvoterFrom.SelectID_New(sqlparmFromVoter));
         sqlgroupread.Read(sqlvoteraddressFrom, sqlvoteraddressFrom.SelectRowsForVoter(sqlparmFromVoter));
         sqlgroupread.Read(sqldonorsearchdataFrom, sqldonorsearchdataFrom.SelectRowsForVoter(sqlparmFromVoter));

         if (Assumption_UsesContributions)
         {
            if (context.global.SupportSoftCredits)
            {
               sqlgroupread.Read(sqlsoftcreditFrom,
                  sqlsoftcreditFrom.SelectRowsForVoter(sqlparmFromVoter));
            }
            sqlgroupread.Read(sqlcontributionmatchPrimaryFrom,
               sqlcontributionmatchPrimaryFrom.SelectRowsForPrimaryVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlcontributionmatchSecondaryFrom,
               sqlcontributionmatchSecondaryFrom.SelectRowsForMatchVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlpledgedetailFrom,
               sqlpledgedetailFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlpledgeheaderFrom,
               sqlpledgeheaderFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlcontributionpledgeFrom,
               sqlcontributionpledgeFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlcontributionrefundFrom,
               sqlcontributionrefundFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlvotermatchFrom, sqlvotermatchFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         if (Assumption_UsesCanvassing)
         {
            sqlgroupread.Read(sqllistaddressCanvassedByFrom,
               sqllistaddressCanvassedByFrom.SelectRowsForCanvassedBy(sqlparmFromVoter));
            sqlgroupread.Read(sqllistassignmentFrom,
               sqllistassignmentFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqllistvoterFrom, sqllistvoterFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqllistvoterCanvassedByFrom,
               sqllistvoterCanvassedByFrom.SelectRowsForCanvassedBy(sqlparmFromVoter));
            sqlgroupread.Read(sqllistvoterDest, sqllistvoterDest.SelectRowsForVoter(sqlparmVoter));
         }

         if (Assumption_UsesFinancial)
         {
            sqlgroupread.Read(sqlloanguaranteeFrom,
               sqlloanguaranteeFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlpayeeFrom, sqlpayeeFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         if (sqlvoterFrom.sqldatabase.IsLicense)
         {
            sqlgroupread.Read(sqldemoFrom, sqldemoFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqldemoparticipantFrom,
               sqldemoparticipantFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlfecfileFrom.SqlClear();
            if ((sqlorganizationFrom.OrgId.Data != 0) &&
               (sqlorganizationFrom.FECNumber.Text != ""))
            {
               sqlgroupread.Read(sqlfecfileFrom,
                  sqlfecfileFrom.SelectRowsForOrganization(sqlparmFEC));
            }
            sqlgroupread.Read(sqlclientsessionFrom,
               sqlclientsessionFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         if (Assumption_UsesLawnSigns)
         {
            sqlgroupread.Read(sqlvoterlawnsignFrom,
               sqlvoterlawnsignFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         if (Assumption_UsesEvents)
            sqlgroupread.Read(sqlvotermarketingnotionfrom,
               sqlvotermarketingnotionfrom.SelectRowsForVoter(sqlparmFromVoter));

         if (Assumption_UsesFinancial)
            sqlgroupread.Read(sqllobbyistFrom,
               sqllobbyistFrom.SelectRowsForVoter(sqlparmFromVoter));

         if (Assumption_UsesMergeReferences)
            sqlgroupread.Read(sqlmergereferenceFrom,
               sqlmergereferenceFrom.SelectRowsForCurrentVoter(sqlparmFromVoter));

         if (Assumption_UsesEvents)
         {
            sqlgroupread.Read(sqlorderFrom,
               sqlorderFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlorderPaymentFrom,
               sqlorderPaymentFrom.SelectRowsForPaymentVoter(sqlparmFromVoter));
         }

         sqlgroupread.Read(sqltimelogFrom, sqltimelogFrom.SelectRowsForVoter(sqlparmFromVoter));

         sqlgroupread.Read(sqlvoterattributeassignmentFrom,
            sqlvoterattributeassignmentFrom.SelectRowsForVoter(sqlparmFromVoter));

         if (Assumption_UsesVoterAssignments)
         {
            sqlgroupread.Read(sqlvotercommitteeFrom,
               sqlvotercommitteeFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlvoteruserFrom,
               sqlvoteruserFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         if (Assumption_UsesGallery)
         {
            sqlgroupread.Read(sqlvoterdocumentFrom,
               sqlvoterdocumentFrom.SelectRowsForOwner(sqlparmFromVoter));
         }

         if (Assumption_UsesEvents)
         {
            sqlgroupread.Read(sqlvotereventFrom,
               sqlvotereventFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlvotereventGuestOfFrom,
               sqlvotereventGuestOfFrom.SelectRowsForVoter_GuestOf(sqlparmFromVoter));
            sqlgroupread.Read(sqlvotereventticketFrom,
               sqlvotereventticketFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         if (Assumption_UsesGallery)
         {
            sqlgroupread.Read(sqlvoterimageFrom, sqlvoterimageFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         if (Assumption_UsesIncludeFacility)
         {
            sqlgroupread.Read(sqlvoterincludeFrom,
               sqlvoterincludeFrom.SelectRowsForObject(sqlparmFromVoter));
         }

         if (Assumption_UsesPolling)
         {
            sqlgroupread.Read(sqlvoterpollFrom, sqlvoterpollFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlvoterpollquestionFrom,
               sqlvoterpollquestionFrom.SelectRowsForVoter(sqlparmFromVoter));
            sqlgroupread.Read(sqlvoterpollanswerFrom,
               sqlvoterpollanswerFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         if (Assumption_UsesRelations)
         {
            sqlgroupread.Read(sqlvoterrelationFrom,
               sqlvoterrelationFrom.SelectRowsForSubject(sqlparmFromVoter));
            sqlgroupread.Read(sqlvoterrelation2From,
               sqlvoterrelation2From.SelectRowsForObject(sqlparmFromVoter));
         }

         sqlgroupread.Read(sqlvoterhistoryFrom, sqlvoterhistoryFrom.SelectRowsForVoter(sqlparmFromVoter));

         if (Assumption_UsesEmail)
         {
            sqlgroupread.Read(sqlemailclickedlinkFrom,
               sqlemailclickedlinkFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         if (Assumption_MightMergeOfficer)
         {
            sqlgroupread.Read(sqlcommitteeFrom,
               sqlcommitteeFrom.SelectRowsForVoter(sqlparmFromVoter));
         }

         sqlgroupread.Send(sqlconn);

         if (sqlvoterFrom.dtable.Rows.Count != 1)
            throw new ExtCore_Exception($"Unable to read source contact record {SourceVoterId}");
         if (sqlvoterFrom.ContactId.Data != SourceVoterId)
            throw new ExtCore_Exception("sqlvoterFrom.ContactId.Data != SourceVoterId");
         if (sqlvoterDest.dtable.Rows.Count != 1)
            throw new ExtCore_Exception($"Unable to read destination contact record {DestVoterId}");
         if (sqlvoterDest.ContactId.Data != DestVoterId)
            throw new ExtCore_Exception("sqlvoterDest.ContactId.Data != DestVoterId");

         SourceUserId = sqlvoterFrom.UserId.Data;
         DestUserId = sqlvoterDest.UserId.Data;

         sqlsessionFrom.SqlClear();
         if (sqlvoterFrom.UserId.Data != 0)
         {
            sqlsessionFrom.AltWhere(sqlsessionFrom.UserId, "=", sqlvoterFrom.UserId.Data);
            sqlsessionFrom.SetOrder(sqlsessionFrom.LoginTime);
            sqlsessionFrom.SqlLoad(sqlconn, true);
         }
      }

      public void SelectColumns()
      {
         // attributes
         sqlvoterDest.SelectAll();

         // household
         sqlvoterDest.SelectColumn(sqlhouseholdDest.HouseholdId);  // household
         sqlvoterDest.SelectColumn(sqlhouseholdDest.PrimaryVoterId);  // household
         sqlvoterDest.SelectColumn(sqlhouseholdDest.SecondaryVoterId);  // household

         // include
         if (context.global.ActivateIncludeFeature)
         {
            sqlvoterDest.IncludeFlag.Derivation =
               sqlvoterDest.IncludeFlag.Derivation.Replace("000000000",
                  context.global.ActiveProfileVoterId.ToString());
            sqlvoterDest.SelectColumn(sqlvoterDest.IncludeFlag);
         }

         // attributes
         sqlvoterFrom.SelectAll();

         if (Assumption_UsesContributions)  // record counts
         {
            sqlvoterFrom.SelectColumn(sqlvoterFrom.ContributionCountAll);
            sqlvoterFrom.SelectColumn(sqlvoterFrom.ContributionCountBundlerAll);
            sqlvoterFrom.SelectColumn(sqlvoterFrom.ContributionCountFriendAll);
         }
         sqlvoterFrom.SelectColumn(sqlvoterFrom.LogCount); // record counts

         // household
         sqlvoterFrom.SelectColumn(sqlhouseholdFrom.HouseholdId);  // household
         sqlvoterFrom.SelectColumn(sqlhouseholdFrom.PrimaryVoterId);  // household
         sqlvoterFrom.SelectColumn(sqlhouseholdFrom.SecondaryVoterId);  // household

         // include
         if (context.global.ActivateIncludeFeature)
         {
            sqlvoterFrom.IncludeFlag.Derivation =
               sqlvoterFrom.IncludeFlag.Derivation.Replace("000000000",
                  context.global.ActiveProfileVoterId.ToString());
            sqlvoterFrom.SelectColumn(sqlvoterFrom.IncludeFlag);
         }

         if (sqlvoterFrom.sqldatabase.IsLicense)
         {
            sqldemoFrom.SelectAll();
            sqldemoparticipantFrom.SelectAll();
            sqlorganizationFrom.SelectAll();
            sqlorganizationDest.SelectAll();
            sqlfecfileFrom.SelectAll();
            sqlfecfileFrom.CreateDataTable();
            sqlclientsessionFrom.SelectAll();
            sqlclientsessionFrom.CreateDataTable();
         }

         if (Assumption_UsesContributions)
         {
            sqlcontributionFrom.SelectAll();
            sqlcontributionBundlerFrom.SelectAll();
            sqlcontributionFriendFrom.SelectAll();
            sqlpledgedetailFrom.SelectAll();
            sqlpledgeheaderFrom.SelectAll();
            sqlcontributionpledgeFrom.SelectAll();
            sqlcontributionrefundFrom.SelectAll();
            if (context.global.SupportSoftCredits)
               sqlsoftcreditFrom.SelectColumn(sqlsoftcreditFrom.ContactId);
            sqlcontributionmatchPrimaryFrom.SelectColumn(sqlcontributionmatchPrimaryFrom.PrimaryContactId);
            sqlcontributionmatchSecondaryFrom.SelectColumn(sqlcontributionmatchSecondaryFrom.MatchContactId);
            sqlvotermatchFrom.SelectColumn(sqlvotermatchFrom.VoterMatchId); // record counts
            sqlvotermatchFrom.SelectColumn(sqlvotermatchFrom.VoterId);
         }

         if (Assumption_UsesMergeReferences)
            sqlmergereferenceFrom.SelectAll();

         if (Assumption_UsesCanvassing)
         {
            sqllistaddressCanvassedByFrom.SelectAll();
            sqllistassignmentDest.SelectAll();
            sqllistassignmentFrom.SelectAll();
            sqllistvoterDest.SelectAll();
            sqllistvoterFrom.SelectAll();
            sqllistvoterCanvassedByFrom.SelectAll();
         }

         if (Assumption_UsesFinancial)
         {
            sqllobbyistDest.SelectAll();
            sqllobbyistFrom.SelectAll();
            sqlloanguaranteeFrom.SelectAll();
            sqlpayeeFrom.SelectColumn(sqlpayeeFrom.VoterId);
         }

         sqllogFrom.SelectAll();

         if (Assumption_UsesEmail)
         {
            sqlemailclickedlinkFrom.SelectAll();
            sqlemailmessageFrom.SelectAll();
         }

         if (Assumption_UsesEvents)
         {
            sqlorderFrom.SelectAll();
            sqlorderPaymentFrom.SelectAll();
         }

         sqltimelogDest.SelectAll();
         sqltimelogFrom.SelectAll();
         sqlsessionFrom.SelectAll();

         sqlvoteraddressDest.SelectAll();
         sqlvoteraddressDest.SelectColumn(sqlvoteraddressDest.sqladdress.Street);
         sqlvoteraddressDest.SelectColumn(sqlvoteraddressDest.sqladdress.Street2);
         sqlvoteraddressDest.SelectColumn(sqlvoteraddressDest.sqladdress.Street3);
         sqlvoteraddressDest.SelectColumn(sqlvoteraddressDest.sqladdress.City);
         sqlvoteraddressDest.SelectColumn(sqlvoteraddressDest.sqladdress.State);
         sqlvoteraddressDest.SelectColumn(sqlvoteraddressDest.sqladdress.ZipCode);
         sqlvoteraddressFrom.SelectAll();
         sqlvoteraddressFrom.SelectColumn(sqlvoteraddressFrom.sqladdress.Street);
         sqlvoteraddressFrom.SelectColumn(sqlvoteraddressFrom.sqladdress.Street2);
         sqlvoteraddressFrom.SelectColumn(sqlvoteraddressFrom.sqladdress.Street3);
         sqlvoteraddressFrom.SelectColumn(sqlvoteraddressFrom.sqladdress.City);
         sqlvoteraddressFrom.SelectColumn(sqlvoteraddressFrom.sqladdress.State);
         sqlvoteraddressFrom.SelectColumn(sqlvoteraddressFrom.sqladdress.ZipCode);

         sqlvoterattributeassignmentDest.SelectAll();
         sqlvoterattributeassignmentFrom.SelectAll();

         if (Assumption_UsesVoterAssignments)
         {
            sqlvotercommitteeDest.SelectAll();
            sqlvotercommitteeFrom.SelectAll();
            sqlvoteruserDest.SelectAll();
            sqlvoteruserFrom.SelectAll();
         }

         if (Assumption_UsesGallery)
         {
            sqlvoterdocumentDest.SelectAll();
            sqlvoterdocumentFrom.SelectAll();
            sqlvoterimageFrom.SelectAll();
         }

         if (Assumption_UsesEvents)
         {
            sqlvotereventDest.SelectAll();
            sqlvotereventFrom.SelectColumn(sqlvotereventFrom.VoterId);
            sqlvotereventGuestOfDest.SelectAll();
            sqlvotereventGuestOfFrom.SelectColumn(sqlvotereventGuestOfFrom.GuestOfVoterId);
            sqlvotereventticketDest.SelectAll();
            sqlvotereventticketFrom.SelectAll();
            sqlvotermarketingnotionfrom.SelectAll();
         }

         sqlvoterhistoryDest.SelectAll();
         sqlvoterhistoryFrom.SelectAll();

         if (Assumption_UsesIncludeFacility)
         {
            sqlvoterincludeDest.SelectAll();
            sqlvoterincludeFrom.SelectAll();
         }

         if (Assumption_UsesLawnSigns)
            sqlvoterlawnsignFrom.SelectAll();

         if (Assumption_UsesPolling)
         {
            sqlvoterpollFrom.SelectAll();
            sqlvoterpollquestionFrom.SelectAll();
            sqlvoterpollanswerFrom.SelectAll();
         }

         if (Assumption_UsesRelations)
         {
            sqlvoterrelationDest.SelectAll();
            sqlvoterrelationFrom.SelectAll();
            sqlvoterrelation2Dest.SelectAll();
            sqlvoterrelation2From.SelectAll();
         }

         if (Assumption_MightMergeOfficer)
            sqlcommitteeFrom.SelectColumn(sqlcommitteeFrom.CommitteeId);

         sqldonorsearchdataFrom.SelectColumn(sqldonorsearchdataFrom.DonorSearchDataId);
         sqldonorsearchdataFrom.SelectColumn(sqldonorsearchdataFrom.ContactId);
      }

      public void SetColumn(ExtCore_DescString descstr1, ExtCore_DescString descstr2)
      {
         int intScore = Compare(descstr1, descstr2);
         if (intScore > 0)
         {
            if (intScore == 2)
            {
               descstr1.Assign_Truncate(descstr2);
               strLogLine += "\nField " + descstr1.DisplayName + " set to " + descstr2.QuotedText + ".";
            }
            else
            {
               if (descstr1.MaxLength > 255)
               {
                  descstr1.Text = descstr1.Text + "\n\n" + descstr2.Text;
                  strLogLine += "\nField " + descstr1.DisplayName + " data " + descstr2.QuotedText + " appended.";
               }
               else
                  strLogLine += 
                     "\nField " + descstr1.DisplayName + " data " + descstr2.QuotedText + " discarded.";
            }
         }
      }

      public void SetColumn(ExtCore_DescBool descbool1, ExtCore_DescBool descbool2)
      {
         int intScore = Compare(descbool1, descbool2);
         if (intScore > 0)
         {
            if (intScore == 2)
               descbool1.Data = descbool2.Data;
         }
      }

      public void SetColumn(ExtCore_DescBool descbool1, ExtCore_DescBool descbool2, bool boolId)
      {
         if (boolId)
         {
            int intScore = Compare(descbool1, descbool2);
            if (intScore > 0)
            {
               if (intScore == 2)
                  descbool1.Data = descbool2.Data;
               if (descbool2.Data)
                  descbool1.Data = descbool2.Data;
            }
         }
         else
            SetColumn(descbool1, descbool2);
      }

      public void SetColumn(ExtCore_DescDecimal descdec1, ExtCore_DescDecimal descdec2)
      {
         int intScore = Compare(descdec1, descdec2);
         if (intScore > 0)
         {
            if (intScore == 2)
               descdec1.Data = descdec2.Data;
         }
      }

      public void SetColumn(ExtCore_DescInteger descint1, ExtCore_DescInteger descint2)
      {
         int intScore = Compare(descint1, descint2);
         if (intScore > 0)
         {
            if (intScore == 2)
               descint1.Data = descint2.Data;
         }
      }

      public void SetColumn(ExtCore_DescLong desclong1, ExtCore_DescLong desclong2)
      {
         long longScore = Compare(desclong1, desclong2);
         if (longScore > 0)
         {
            if (longScore == 2)
               desclong1.Data = desclong2.Data;
         }
      }

      public void SetColumn(ExtCore_DescDateTime descdatetime1, ExtCore_DescDateTime descdatetime2)
      {
         int intScore = Compare(descdatetime1, descdatetime2);
         if (intScore > 0)
         {
            if (intScore == 2)
               descdatetime1.Data = descdatetime2.Data;
         }
      }

      public void Unlock(ExtCore_SqlConn sqlconn)
      {
         TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, sqlvoterDest.ContactId.Data);
         TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, sqlvoterFrom.ContactId.Data);
      }

      public void Unlock_Batch(ExtCore_SqlConn sqlconn)
      {
         if (Assumption_LocksNeeded == false)
            return;
         TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, sqlvoterDest.ContactId.Data);
         TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, sqlvoterFrom.ContactId.Data);
      }

      public bool VotersAreRelated()
      {
         if (Assumption_UsesRelations == false)
            return false;

         int intRow;
         for (intRow = 0; intRow < sqlvoterrelationDest.dtable.Rows.Count; intRow++)
         {
            // if the destination contact is attached to the source contact, not OK
            sqlvoterrelationDest.GetData(intRow);
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() +
               " - subjectvoterkey = " + sqlvoterrelationDest.SubjectVoterKey.Data.ToString() +
               ", objectvoterkey = " + sqlvoterrelationDest.ObjectVoterKey.Data.ToString());
            if (sqlvoterrelationDest.ObjectVoterKey.Data == sqlvoterFrom.ContactId.Data)
               return true;
         }

         for (intRow = 0; intRow < sqlvoterrelation2Dest.dtable.Rows.Count; intRow++)
         {
            // if the destination contact is attached to the source contact, not OK
            sqlvoterrelation2Dest.GetData(intRow);
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() +
               " - subjectvoterkey = " + sqlvoterrelation2Dest.SubjectVoterKey.Data.ToString() +
               ", objectvoterkey = " + sqlvoterrelation2Dest.ObjectVoterKey.Data.ToString());
            if (sqlvoterrelation2Dest.SubjectVoterKey.Data == sqlvoterFrom.ContactId.Data)
               return true;
         }

         return false;
      }

      public void WriteLog(ExtCore_SqlConn sqlconn)
      {
         TrlCore_SqlTable_Log sqltableLog = new TrlCore_SqlTable_Log(context, true);
         sqltableLog.SqlInitialize();
         sqltableLog.DateTimeCreated.Data = DateTime.Now;
         sqltableLog.OwnerId.Data = sqlvoterDest.ContactId.Data;
         sqltableLog.OwnerType.Data = sqlvoterDest.GetClassId();
         sqltableLog.Content.Text = strLogLine;
         sqltableLog.LogTypeId.Data = (int)ExtCore_Enum_LogType.Note;
         sqltableLog.CreateId.Data = context.global.LogonUserIdFromVoterTable;
         sqltableLog.SqlInsert(sqlconn);
      }

      public bool Assumption_LocksNeeded = true;
      public bool Assumption_MightMergeOfficer = true;
      public bool Assumption_UsesCanvassing = true;
      public bool Assumption_UsesElectionDayWorkers = true;
      public bool Assumption_UsesContributions = true;
      public bool Assumption_UsesFinancial = true;
      public bool Assumption_TriggersPresent = true;
      public bool Assumption_UsesEmail = true;
      public bool Assumption_UsesEvents = true;
      public bool Assumption_UsesGallery = true;
      public bool Assumption_UsesIncludeFacility = true;
      public bool Assumption_UsesLawnSigns = true;
      public bool Assumption_UsesMergeReferences = true;
      public bool Assumption_UsesPolling = true;
      public bool Assumption_UsesRelations = true;
      public bool Assumption_UsesVoterAssignments = true;
      public bool Assumption_WriteLog = true;
      string strLogLine = "";

      public bool Lock(ExtCore_SqlConn sqlconn, int intVoterId, int intVoterFromId, out string strError)
      {
         string strLoginNameDest, strLoginNameFrom;

         if (TrlCore_SqlTable_VoterLock.Lock(context, sqlconn, intVoterId, out strLoginNameDest) != 0)
         {
            if (TrlCore_SqlTable_Voter.VerifyExistence(context, sqlconn, intVoterId) != 0)
            {
               strError = $"Target {context.global.VoterTitle.ToLower()} {intVoterId} does not exist -- unable to perform merge";
               return false;
            }
            else
            {
               strError = "Unable to merge " + context.global.VoterTitle.ToLower() + " -- destination " +
                  context.global.VoterTitle + " is locked by user \"" + strLoginNameDest + "\".";
               return false;
            }
         }
         if (TrlCore_SqlTable_VoterLock.Lock(context, sqlconn, intVoterFromId, out strLoginNameFrom) != 0)
         {
            TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, intVoterId);
            if (TrlCore_SqlTable_Voter.VerifyExistence(context, sqlconn, intVoterFromId) != 0)
            {
               strError = $"Source {context.global.VoterTitle.ToLower()} {intVoterFromId} does not exist -- unable to perform merge";
               return false;
            }
            else
            {
               strError = "Unable to merge " + context.global.VoterTitle.ToLower() + " -- Source " + 
                  context.global.VoterTitle.ToLower() +
                  " is locked by user \"" + strLoginNameFrom + "\".";
               return false;
            }
         }

         strError = null;
         return true;
      }

      public int Compare(string str1, string str2)
      {
         int intScore;

         intScore = 0;
         if (str2 != "")
         {
            if (str1 == "")
               intScore = 2;
            else if (str1.ToLower() != str2.ToLower())
               intScore = 1;
         }

         return intScore;
      }

      public int Compare(ExtCore_DescString descstr1, ExtCore_DescString descstr2)
      {
         if (descstr1.ColumnId == ExtCore_Desc.Id.ZipCode)
         {
            if ((descstr2.Text.Length == 5) && (descstr1.Text.Length > 5))
               if (descstr1.Text.Substring(0, 5) == descstr2.Text)
                  return 0;
            if ((descstr1.Text.Length == 5) && (descstr2.Text.Length > 5))
               if (descstr2.Text.Substring(0, 5) == descstr1.Text)
                  return 2;
         }
         if ((descstr1.ColumnId == ExtCore_Desc.Id.PhoneNumber) ||
            (descstr1.ColumnId == ExtCore_Desc.Id.OfficePhone) ||
            (descstr1.ColumnId == ExtCore_Desc.Id.OfficeFax) ||
            (descstr1.ColumnId == ExtCore_Desc.Id.VoterPhoneAltExt) ||
            (descstr1.ColumnId == ExtCore_Desc.Id.VoterPhoneAlt2Ext) ||
            (descstr1.ColumnId == ExtCore_Desc.Id.VoterFax2Ext) ||
            (descstr1.ColumnId == ExtCore_Desc.Id.VoterFaxExt))
         {
            if ((descstr1.Text.Length != 0) && (descstr2.Text.Length != 0))
            {
               if ((descstr1.Text.IndexOf("000-0000") != -1) && (descstr2.Text.IndexOf("000-0000") == -1))
               {
                  return 2;
               }
            }
         }
         return Compare(descstr1.Text, descstr2.Text);
      }

      public int Compare(bool bool1, bool bool2)
      {
         int intScore;

         intScore = 0;
         if ((bool1 == false) && (bool2 == true))
            intScore = 2;
         return intScore;
      }

      public int Compare(ExtCore_DescBool descbool1, ExtCore_DescBool descbool2)
      {
         return Compare(descbool1.Data, descbool2.Data);
      }

      public int Compare(int int1, int int2)
      {
         int intScore;

         intScore = 0;
         if (int1 != int2)
         {
            if (int1 == 0)
               intScore = 2;
            else
               intScore = 1;
         }

         return intScore;
      }

      public int Compare(ExtCore_DescInteger descint1, ExtCore_DescInteger descint2)
      {
         return Compare(descint1.Data, descint2.Data);
      }

      public long Compare(long long1, long long2)
      {
         long longScore;

         longScore = 0;
         if (long1 != long2)
         {
            if (long1 == 0)
               longScore = 2;
            else
               longScore = 1;
         }

         return longScore;
      }

      public long Compare(ExtCore_DescLong desclong1, ExtCore_DescLong desclong2)
      {
         return Compare(desclong1.Data, desclong2.Data);
      }

      public int Compare(decimal dec1, decimal dec2)
      {
         int intScore = 0;

         if (dec1 != dec2)
         {
            if (dec1 == 0)
               intScore = 2;
            else
               intScore = 1;
         }

         return intScore;
      }

      public int Compare(ExtCore_DescDecimal descdec1, ExtCore_DescDecimal descdec2)
      {
         return Compare(descdec1.Data, descdec2.Data);
      }

      public int Compare(DateTime datetime1, DateTime datetime2)
      {
         int intScore;
         intScore = 0;
         if (datetime1 != datetime2)
            intScore = 1;

         return intScore;
      }

      public int Compare(ExtCore_DescDateTime descdatetime1, ExtCore_DescDateTime descdatetime2)
      {
         int intScore;

         intScore = 0;
         if (descdatetime1.Data != descdatetime2.Data)
         {
            if (descdatetime1.NullValue_Actual)
               intScore = 2;
            else
               intScore = 1;
         }

         return intScore;
      }

      public bool DataLossCouldOccur(ExtCore_DescString descstrDest, ExtCore_DescString descstrSource)
      {
         if ((descstrDest.Text != "") && (descstrSource.Text != "") && (descstrDest.Text != descstrSource.Text))
            return true;
         else
            return false;
      }

      public int SourceVoterId;
      public int SourceUserId;
      public int DestVoterId;
      public int DestUserId;

      // ------

      public ExtCore_ArrayList arraylistDummy;

      public bool IncludeRecordCountDescriptors;
      public ExtCore_SqlTable_UserSession sqlsessionFrom;
      public TrlCore_SqlTable_ClientSession sqlclientsessionFrom;
      public TrlCore_SqlTable_Demo sqldemoFrom;
      public TrlCore_SqlTable_DemoParticipant sqldemoparticipantFrom;
      public TrlCore_SqlTable_Organization sqlorganizationDest;
      public TrlCore_SqlTable_Organization sqlorganizationFrom;
      public TrlCore_SqlTable_Committee sqlcommitteeFrom;
      public TrlCore_SqlTable_Contribution sqlcontributionBundlerFrom;
      public TrlCore_SqlTable_Contribution sqlcontributionFrom;
      public TrlCore_SqlTable_Contribution sqlcontributionFriendFrom;
      public TrlCore_SqlTable_ContributionMatch sqlcontributionmatchPrimaryFrom;
      public TrlCore_SqlTable_ContributionMatch sqlcontributionmatchSecondaryFrom;
      public TrlCore_SqlTable_SoftCredit sqlsoftcreditFrom;
      public TrlCore_SqlTable_ContributionRefund sqlcontributionrefundFrom;
      public TrlCore_SqlTable_DonorSearchData sqldonorsearchdataFrom;
      public TrlCore_SqlTable_EmailClickedLink sqlemailclickedlinkFrom;
      public TrlCore_SqlTable_EmailMessage sqlemailmessageFrom;
      public TrlCore_SqlTable_EmailTemplate sqlemailtemplateFrom;
      public TrlCore_SqlTable_FecFile sqlfecfileDest;
      public TrlCore_SqlTable_FecFile sqlfecfileFrom;
      public TrlCore_SqlTable_Household sqlhouseholdDest;
      public TrlCore_SqlTable_Household sqlhouseholdFrom;
      public TrlCore_SqlTable_ListAddress sqllistaddressCanvassedByFrom;
      public TrlCore_SqlTable_ListAssignment sqllistassignmentDest;
      public TrlCore_SqlTable_ListAssignment sqllistassignmentFrom;
      public TrlCore_SqlTable_ListVoter sqllistvoterDest;
      public TrlCore_SqlTable_ListVoter sqllistvoterFrom;
      public TrlCore_SqlTable_ListVoter sqllistvoterCanvassedByFrom;
      public TrlCore_SqlTable_Lobbyist sqllobbyistDest;
      public TrlCore_SqlTable_Lobbyist sqllobbyistFrom;
      public TrlCore_SqlTable_LoanGuarantee sqlloanguaranteeFrom;
      public TrlCore_SqlTable_Log sqllogFrom;
      public TrlCore_SqlTable_MergeReference sqlmergereferenceFrom;
      public TrlCore_SqlTable_Order sqlorderFrom;
      public TrlCore_SqlTable_Order sqlorderPaymentFrom;
      public TrlCore_SqlTable_Payee sqlpayeeFrom;
      public TrlCore_SqlTable_PledgeContribution sqlcontributionpledgeFrom;
      public TrlCore_SqlTable_PledgeDetail sqlpledgedetailFrom;
      public TrlCore_SqlTable_PledgeHeader sqlpledgeheaderFrom;
      public TrlCore_SqlTable_TimeLog sqltimelogFrom;
      public TrlCore_SqlTable_TimeLog sqltimelogDest;
      public TrlCore_SqlTable_Voter sqlvoterDest;
      public TrlCore_SqlTable_Voter sqlvoterFrom;
      public TrlCore_SqlTable_VoterAddress sqlvoteraddressDest;
      public TrlCore_SqlTable_VoterAddress sqlvoteraddressFrom;
      public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignmentDest;
      public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignmentFrom;
      public TrlCore_SqlTable_VoterCommittee sqlvotercommitteeDest;
      public TrlCore_SqlTable_VoterCommittee sqlvotercommitteeFrom;
      public TrlCore_SqlTable_VoterDocument sqlvoterdocumentDest;
      public TrlCore_SqlTable_VoterDocument sqlvoterdocumentFrom;
      public TrlCore_SqlTable_EventVoter sqlvotereventDest;
      public TrlCore_SqlTable_EventVoter sqlvotereventFrom;
      public TrlCore_SqlTable_EventVoter sqlvotereventGuestOfDest;
      public TrlCore_SqlTable_EventVoter sqlvotereventGuestOfFrom;
      public TrlCore_SqlTable_EventTicket sqlvotereventticketDest;
      public TrlCore_SqlTable_EventTicket sqlvotereventticketFrom;
      public TrlCore_SqlTable_VoterHistory sqlvoterhistoryDest;
      public TrlCore_SqlTable_VoterHistory sqlvoterhistoryFrom;
      public TrlCore_SqlTable_VoterImage sqlvoterimageFrom;
      public TrlCore_SqlTable_VoterInclude sqlvoterincludeDest;
      public TrlCore_SqlTable_VoterInclude sqlvoterincludeFrom;
      public TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsignFrom;
      public TrlCore_SqlTable_Legacy_VoterNotion sqlvotermarketingnotionfrom;
      public TrlCore_SqlTable_VoterMatch sqlvotermatchFrom;
      public TrlCore_SqlTable_VoterPoll sqlvoterpollFrom;
      public TrlCore_SqlTable_VoterPollAnswer sqlvoterpollanswerFrom;
      public TrlCore_SqlTable_VoterPollQuestion sqlvoterpollquestionFrom;
      public TrlCore_SqlTable_VoterRelation sqlvoterrelation2Dest;
      public TrlCore_SqlTable_VoterRelation sqlvoterrelation2From;
      public TrlCore_SqlTable_VoterRelation sqlvoterrelationDest;
      public TrlCore_SqlTable_VoterRelation sqlvoterrelationFrom;
      public TrlCore_SqlTable_VoterUser sqlvoteruserDest;
      public TrlCore_SqlTable_VoterUser sqlvoteruserFrom;
      public TrlCore_SqlTable_WhenAvailable sqlwhenavailableFrom;
   }
}
