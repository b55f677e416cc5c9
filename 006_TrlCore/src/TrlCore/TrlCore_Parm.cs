/*
 * Names the parameters passed to database procedures, one constant per parameter, grouped by a
 * prefix that closely follows the TrlCore_SqlProcIds names, such as SetAttribute_ for
 * SqlProc_SetAttributes. Most values are PM plus six digits, and the three MergeVoter parameters
 * are plain names. Every value is distinct, even where two groups pass a parameter with the same
 * meaning, so using one group's constant for another procedure sends a different parameter name.
 */
namespace TrlCore {
    public static class TrlCore_Parm {
        /// <summary>
        /// AttributeIdTable, VoterIdTable, MemoryOptimized and the TableName_ pair have no
        /// procedure prefix.
        /// </summary>
        public const string AttributeIdTable = "PM053031";
        /// <summary>
        /// Singular and plural forms are separate parameters: ClearAttribute_AttributeId is
        /// PM053023 but ClearAttribute_AttributeIds is PM050072, and the voter id pair differs the
        /// same way.
        /// </summary>
        public const string ClearAttribute_AttributeId = "PM053023";
        public const string ClearAttribute_AttributeIds = "PM050072";
        public const string ClearAttribute_VoterId = "PM053024";
        public const string ClearAttribute_VoterIds = "PM050071";
        public const string ClearHouseholdVtrAttr_AttributeIds = "PM050253";
        public const string ClearHouseholdVtrAttr_HouseholdIds = "PM050254";
        public const string CreateCampaignlink_CampaignId = "PM051086";
        public const string CreateCampaignlink_List = "PM051085";
        public const string CreateCanvasAddressRecord_AddressIds = "PM050309";
        public const string CreateCanvasAddressRecord_ListHeaderId = "PM050307";
        public const string CreateCanvasAddressRecord_Sequence = "PM050308";
        public const string CreateCanvasVoterRecord_ItemList = "PM050310";
        public const string CreateCanvasVoterRecord_ListHeaderId = "PM050311";
        public const string CreateEmailAddrRecord_CampaignId = "PM050073";
        public const string CreateEmailAddrRecord_CreateId = "PM050074";
        public const string CreateEmailAddrRecord_EmailAddr = "PM050076";
        public const string CreateEmailAddrRecord_List = "PM050075";
        public const string CreateEmailAddrRecord_ReqConfirmation = "PM050077";
        public const string CreateEmailAddrRecord_ReqReadReceipt = "PM050078";
        public const string CreateSmsMessageRecord_CampaignId = "PM050796";
        public const string CreateSmsMessageRecord_CreateId = "PM050797";
        public const string CreateSmsMessageRecord_List = "PM050798";
        /// <summary>
        /// The five Deposit groups share one shape, an account id, an account FEC type id, a
        /// deposit date, a Deposited value, a deposit id and a list of the items deposited, and
        /// they line up with the five SqlProc_Deposit ids.
        /// </summary>
        public const string DepositContribution_AccountFecTypeId = "PM050469";
        public const string DepositContribution_AccountId = "PM050468";
        public const string DepositContribution_ContributionList = "PM050465";
        public const string DepositContribution_DepositDate = "PM050467";
        public const string DepositContribution_Deposited = "PM050470";
        public const string DepositContribution_DepositId = "PM050466";
        public const string DepositExpRefund_AccountFecTypeId = "PM050483";
        public const string DepositExpRefund_AccountId = "PM050484";
        public const string DepositExpRefund_DepositDate = "PM050486";
        public const string DepositExpRefund_Deposited = "PM050487";
        public const string DepositExpRefund_DepositId = "PM050488";
        public const string DepositExpRefund_ExpRefundList = "PM050485";
        public const string DepositLoan_AccountFecTypeId = "PM050471";
        public const string DepositLoan_AccountId = "PM050472";
        public const string DepositLoan_DepositDate = "PM050474";
        public const string DepositLoan_Deposited = "PM050475";
        public const string DepositLoan_DepositId = "PM050476";
        public const string DepositLoan_LoanList = "PM050473";
        public const string DepositReceipt_AccountFecTypeId = "PM050477";
        public const string DepositReceipt_AccountId = "PM050478";
        public const string DepositReceipt_DepositDate = "PM050480";
        public const string DepositReceipt_Deposited = "PM050481";
        public const string DepositReceipt_DepositId = "PM050482";
        public const string DepositReceipt_ReceiptList = "PM050479";
        public const string DepositTransferIn_AccountFecTypeId = "PM050489";
        public const string DepositTransferIn_AccountId = "PM050490";
        public const string DepositTransferIn_DepositDate = "PM050492";
        public const string DepositTransferIn_Deposited = "PM050493";
        public const string DepositTransferIn_DepositId = "PM050494";
        public const string DepositTransferIn_TransferInList = "PM050491";
        /// <summary>
        /// GetCheckNumber and ReleaseCheckNumber both take an account id and a session key, but
        /// under different strings: PM051531 and PM051532 for getting, PM051533 and PM051534 for
        /// releasing.
        /// </summary>
        public const string GetCheckNumber_AccountId = "PM051531";
        public const string GetCheckNumber_SessionKey = "PM051532";
        public const string MemoryOptimized = "PM053022";
        /// <summary>
        /// Unlike the rest, the MergeVoter parameters are readable names: DestVoterId,
        /// ResultMessage and SourceVoterId.
        /// </summary>
        public const string MergeVoter_DestVoterId = "DestVoterId";
        public const string MergeVoter_ResultMessage = "ResultMessage";
        public const string MergeVoter_SourceVoterId = "SourceVoterId";
        public const string MoveAttribute_AttributeId = "PM050306";
        public const string MoveAttribute_NewParentAttributeId = "PM050305";
        public const string ReleaseCheckNumber_AccountId = "PM051533";
        public const string ReleaseCheckNumber_CheckNumber = "PM051535";
        public const string ReleaseCheckNumber_SessionKey = "PM051534";
        /// <summary>
        /// The four Rollback parameters carry a message, a session key, a transaction key and a
        /// verify value for SqlProc_Rollback.
        /// </summary>
        public const string Rollback_Message = "PM050641";
        public const string Rollback_SessionKey = "PM050639";
        public const string Rollback_TransactionKey = "PM050638";
        public const string Rollback_Verify = "PM050640";
        public const string SetAttribute_AttributeIds = "PM050068";
        public const string SetAttribute_DateTime = "PM050069";
        public const string SetAttribute_TextValue = "PM050070";
        public const string SetAttribute_VoterIds = "PM050067";
        public const string SetHouseholdVtrAttr_AttributeIds = "PM050249";
        public const string SetHouseholdVtrAttr_DateTime = "PM050250";
        public const string SetHouseholdVtrAttr_HouseholdIds = "PM050252";
        public const string SetHouseholdVtrAttr_TextValue = "PM050251";
        public const string TableName_AttributeId = "PM053027";
        public const string TableName_ContactId = "PM053028";
        public const string VerifyContributions_ContributionIds = "PM050446";
        public const string VoterIdTable = "PM053030";
        /// <summary>
        /// The four WriteFileBlock parameters give an import job id, the block's lines, and the
        /// block's first line number and line count, and they pair with SqlProc_WriteFileBlock.
        /// </summary>
        public const string WriteFileBlock_ImportJobId = "PM054132";
        public const string WriteFileBlock_Lines = "PM054131";
        public const string WriteFileBlock_StartLineNumber = "PM054133";
        public const string WriteFileBlock_NumberLines = "PM054134";
    }
}
