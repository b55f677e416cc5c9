using ExtCore;

using TrlCore;

namespace TrlDeskNet
	{
	public class TrlDesk_SqlProcs
		{
		public static void CreateProcedures(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
			{
			TrlCore_SqlProc_ClearAttributes.Register							(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_ClearHouseholdMemberAttributes.Register				(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_CreateCampaignLink.Register							(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_CreateCanvasAddressRecord.Register					(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_CreateCanvasVoterRecord.Register					(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_CreateEmailAddressRecord.Register					(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_CreateSmsMessageRecord.Register						(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_DepositContribution.Register						(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_DepositLoan.Register								(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_DepositReceipt.Register								(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_DepositExpenditureRefund.Register					(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_DepositTransferIn.Register							(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_GetCheckNumber.Register								(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_MergeVoter.Register									(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_MoveAttribute.Register								(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_ReleaseCheckNumber.Register							(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_Rollback.Register									(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_SetAttributes.Register								(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_SetHouseholdMemberAttributes.Register				(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_VerifyContributions.Register						(context, sqldatabase, sqlconn);
			TrlCore_SqlProc_WriteFileBlock.Register								(context, sqldatabase, sqlconn);
			}
		}
	}
