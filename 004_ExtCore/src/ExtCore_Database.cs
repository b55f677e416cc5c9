/*
 * Declares database operations as virtual methods whose bodies each throw ExtCore_Exception, so
 * any call fails unless a derived class overrides it. These cover audited and plain transactions,
 * checkpoints, non-query execution, primary-connection locking and reconnection. The only state is
 * the context from the constructor and a public DatabaseName field, and none of these bodies reads
 * either. Most operations come in pairs that take the connection by ref or by value. An override
 * of a ref overload can assign a different connection object back to the caller's variable, which
 * a by-value overload cannot do.
 */
namespace ExtCore
{
public class ExtCore_Database
{
	////--------////
	// Fields //
	////--------////
	public ExtCore_Context context;
	/// <summary>
	/// Public and never assigned in this class, so it is set from outside or by a derived class.
	/// </summary>
	public string DatabaseName;
	////--------////
	// Methods //
	////--------////
	public ExtCore_Database(ExtCore_Context context)
	{
		this.context = context;
	}

	/// <summary>
	/// The eight BeginAuditTran overloads cover every combination of three choices: a leading
	/// checkpoint maximum or not, a session key or not, and the connection passed by ref or by
	/// value.
	/// </summary>
	public virtual void BeginAuditTran(
		 ref ExtCore_SqlConn sqlconn
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginAuditTran(
		 ref ExtCore_SqlConn sqlconn
		,int intSessionKey
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginAuditTran(
		 int intCheckpointMaximum
		,ref ExtCore_SqlConn sqlconn
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginAuditTran(
		 int intCheckpointMaximum
		,ref ExtCore_SqlConn sqlconn
		,int intSessionKey
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginAuditTran(
		 ExtCore_SqlConn sqlconn
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginAuditTran(
		 ExtCore_SqlConn sqlconn
		,int intSessionKey
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginAuditTran(
		 int intCheckpointMaximum
		,ExtCore_SqlConn sqlconn
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginAuditTran(
		 int intCheckpointMaximum
		,ExtCore_SqlConn sqlconn
		,int intSessionKey
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	/// <summary>
	/// BeginTran drops the reference type, key and description and keeps the other two choices,
	/// giving four overloads: checkpoint maximum or not, and ref or by-value connection.
	/// </summary>
	public virtual void BeginTran(
		ref ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginTran(
		 int intCheckpointMaximum
		,ref ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginTran(
		ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void BeginTran(
		 int intCheckpointMaximum
		,ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	/// <summary>
	/// Checkpoint and both CheckpointIfLimitReached variants exist only with a ref connection.
	/// </summary>
	public virtual void Checkpoint(
		ref ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void CheckpointIfLimitReached(
		ref ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void CheckpointIfLimitReached_NoAudit(
		ref ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	/// <summary>
	/// CommitAuditTran comes with and without reference type, key and description, each in ref and
	/// by-value form. CommitDynamicAuditTran below has by-value forms only.
	/// </summary>
	public virtual void CommitAuditTran(
		ref ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void CommitAuditTran(
		 ref ExtCore_SqlConn sqlconn
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void CommitAuditTran(
		ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void CommitAuditTran(
		 ExtCore_SqlConn sqlconn
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void CommitDynamicAuditTran(
		ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void CommitDynamicAuditTran(
		 ExtCore_SqlConn sqlconn
		,int intRefType
		,int intRefKey
		,string strDescription
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void CommitTran(
		ref ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void CommitTran(
		ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	/// <summary>
	/// The seven ExecuteNonQuery overloads return an int. Six take SQL text, optionally with either
	/// output-parameter descriptors or an ExtCore_SqlParmList, and optionally a timeout. The
	/// seventh takes a ready SqlCommand instead of text.
	/// </summary>
	public virtual int ExecuteNonQuery(
		 ExtCore_SqlConn sqlconn
		,string strSQL
		,System.Collections.Generic.List<ExtCore_DescObj> listOutputParms
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual int ExecuteNonQuery(
		 ExtCore_SqlConn sqlconn
		,string strSQL
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual int ExecuteNonQuery(
		 ExtCore_SqlConn sqlconn
		,string strSQL
		,int intTimeout
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual int ExecuteNonQuery(
		 ExtCore_SqlConn sqlconn
		,string strSQL
		,System.Collections.Generic.List<ExtCore_DescObj> listOutputParms
		,int intTimeout
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual int ExecuteNonQuery(
		 ExtCore_SqlConn sqlconn
		,string strSQL
		,ExtCore_SqlParmList sqlparmlist
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual int ExecuteNonQuery(
		 ExtCore_SqlConn sqlconn
		,string strSQL
		,ExtCore_SqlParmList sqlparmlist
		,int intTimeout
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual int ExecuteNonQuery(
		 ExtCore_SqlConn sqlconn
		,System.Data.SqlClient.SqlCommand sqlcommand
		)
	{
		throw new ExtCore_Exception();
	}

	/// <summary>
	/// Locking and unlocking the primary connection both take the connection by ref only.
	/// </summary>
	public virtual void LockPrimaryConnection(
		ref ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

	public virtual void Reconnect(
		ExtCore_SqlConn sqlconn
		)
	{
		// This is the only throw here that carries a message, and the message names the method
		// that was not overridden.
		throw new ExtCore_Exception("public virtual void Reconnect is not overridden.");
	}

	public virtual void UnlockPrimaryConnection(
		ref ExtCore_SqlConn sqlconn
		)
	{
		throw new ExtCore_Exception();
	}

}//Cls
}//Nms
