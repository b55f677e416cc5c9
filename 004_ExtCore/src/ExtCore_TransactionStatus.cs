namespace ExtCore
{
	/// <summary>
	/// States of an audit transaction record (its scope column, CL043196): BeginAuditTran
	/// writes 2 while the transaction runs and CommitAudit sets 0 when it is committed.
	/// </summary>
	public enum ExtCore_TransactionStatus
	{
		TransactionInProcess = 2,
	}
}
