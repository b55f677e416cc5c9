/*
 * Generates and runs SQL Server DELETE, DROP and ALTER TABLE statements for the table held in
 * sqltable, and loads query results into sqltable.dtable. The WHERE-based deletes read the WHERE
 * text and parameter list that sqltable carries in strWhere and sqlparmlistWhere, hand them to
 * sqldatabase.ExecuteNonQuery, and three of them clear the parameter list afterwards so it does
 * not carry into the next statement. The _Batch variants only return statement text for a caller
 * to run later. When a null connection is passed, the execute and fill methods lock the primary
 * connection themselves and release it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

namespace ExtCore
{
    /// <summary> Summary description for ExtCore_DataProvider_Sql. </summary>
    public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider
    {
	// ---- Deletes -----------------------------------------------------------
	public override void SqlDelete
		(
		ExtCore_SqlConn		sqlconn,
		long			lngIdentity
		)
	{
	    // Deletes the single row whose identity column equals lngIdentity, after deleting its
	    // children through sqltable.DeleteChildren. The row count must be exactly one unless the
	    // table, the connection or the database allows otherwise.
	    int			cRowsDeleted;
	    string		strSqlCommand;
	    string		strTableNameAs;

	    // Without sqldatabase neither the transaction checks nor the execute below could run, so
	    // this is refused first.
	    if ( sqldatabase == null )
		throw
		    new ExtCore_Exception
			(
			"base.sqldatabase not set in SqlTable."
			);

	    // Lets sqltable reject the delete before any transaction check, child delete or SQL is
	    // run.
	    sqltable.VerifyValidForUpdateOperations();

	    // ---- Check for unset Identity property --------
	    if ( sqltable.desclongIdentity == null )
		throw
		    new ExtCore_Exception
			(
			"Identity column was not specified for table \""
			+ sqltable.TableName
			+ "\", unable to construct SQL WHERE string."
			);

	    // ---- Check we're not inappropriately in a transaction.   --------------
	    if ( sqldatabase.TransactionActive )				    
	    {
		// While a transaction is active only the primary connection takes part in it, so a delete
		// on any other connection would run outside the transaction and is refused.
		if ( sqlconn != sqldatabase.sqlconnPrimary )
		    throw
			new ExtCore_Exception
			    (
			    "Attempt to update on non-transaction connection."
			    );

		// In batch audit mode this immediate delete is refused outright, even on the primary
		// connection.
		if ( sqldatabase.TransactionBatchMode )
		    throw
			new ExtCore_Exception
			    (
			    "Operation not allowed while in batch audit transaction."
			    );
	    }

            // ---- Delete the children in the override class --------
	    sqltable.DeleteChildren( sqlconn, lngIdentity );

	    // Children are deleted first so that no child rows are left pointing at the parent.
	    // TableNameAs is cleared while the WHERE is built and run, because the DELETE below names
	    // the table without an alias; the finally puts the saved value back even when the execute
	    // throws.
	    strTableNameAs = sqltable.TableNameAs;
	    sqltable.TableNameAs = null ;
	    try
	    {
		// ---- Prepare the WHERE string -----------------
		sqltable.AltWhere( sqltable.desclongIdentity, "=", lngIdentity );

		// ---- Prepare the Command string----------------
		strSqlCommand =
		    "DELETE "									    
		    + sqltable.TableName
		    + " WHERE "
		    + sqltable.strWhere;

		// ---- Do the operation -------------------------
		cRowsDeleted = 
		    sqldatabase.ExecuteNonQuery
			(
			sqlconn,
			strSqlCommand,
			sqltable.sqlparmlistWhere
			);
	    }
	    finally
	    {
		sqltable.TableNameAs = strTableNameAs ;
	    }

	    // ---- Reset the temp var -----------------------
	    sqltable.sqlparmlistWhere = null;

	    // With AllowZeroRowsDeleted set, any count is accepted, including zero or several rows,
	    // and no exception is raised.
	    if ( sqltable.AllowZeroRowsDeleted )
	    {
	    }
	    else
	    {
		// Zero rows means nothing matched lngIdentity, and that is treated as an error.
		if ( cRowsDeleted < 1 ) 
		{
		    throw
		    new ExtCore_Exception
			(
			cRowsDeleted
			+ " rows were updated for table \""
			+ sqltable.TableName
			+ "\", identity key = " + lngIdentity
			);
		}
		else if ( cRowsDeleted == 1 )
		{
		}
		else 
		{
		    // ---- Check for override --------------------------------
		    if ( sqlconn.ConnectionType == SqlConnectionType.Dynamic
			    ||
			    sqlconn.ConnectionType == SqlConnectionType.SqlProc )
			if ( sqlconn.TransactionAudit )
			    return ;
		    // Only reached when more than one row was deleted. Together with the connection-level
		    // check just above, this lets the extra rows through when TransactionAudit is set on a
		    // Dynamic or SqlProc connection or on the database.
		    if ( sqldatabase.TransactionAudit )
			return ;
		    // Under IsSqlProc the failure is reported as a missing TransactionAudit rather than as
		    // a row count; the ApplID comparison is the only remaining exemption before the count
		    // error.
		    if ( context.global.IsSqlProc )
			throw
			new ExtCore_Exception
			    (
			    "TransactionAudit not set"
			    );
		    else if ( context.global.ApplID == 41934 )
			return ;

		    // ---- Uh-oh ------------
		    throw
			new ExtCore_Exception
			    (
			    cRowsDeleted
			    + " rows were deleted for table \""
			    + sqltable.TableName
			    + "\", identity key = " + lngIdentity
			    );
		}
	    }
	}

        /// <summary>
        /// Deletes every row matching the WHERE text and parameters the caller has already placed
        /// in sqltable, and returns the affected count with no count check and no child deletion.
        /// </summary>
        public override int SqlDelete
		(
		ExtCore_SqlConn		sqlconn
		)
	{
	    int			cRowsDeleted;
	    string		strSqlCommand;

	    sqltable.VerifyValidForUpdateOperations();

	    // ---- Prepare the Command string----------------
	    strSqlCommand =
		"DELETE "
		+ sqltable.TableName
		+ " WHERE "
		+ sqltable.strWhere;

	    // ---- Do the operation -------------------------
	    cRowsDeleted = 
		sqldatabase.ExecuteNonQuery
		    (
		    sqlconn,
		    strSqlCommand,
		    sqltable.sqlparmlistWhere
		    );

	    // ---- Reset the temp var -----------------------
	    sqltable.sqlparmlistWhere = null;

	    return
		cRowsDeleted;
	}

        /// <summary>
        /// Same as the WHERE-based delete above, but the text after DELETE comes from
        /// SetSqlSelect_Table instead of the bare TableName, so the statement targets whatever
        /// table expression that method builds.
        /// </summary>
        public override int SqlDeleteJoined
		(
		ExtCore_SqlConn		sqlconn
		)
	{
	    string	strSqlCommand;
	    int		cRowsDeleted;

	    sqltable.VerifyValidForUpdateOperations();

	    strSqlCommand =
		"DELETE "
		+ sqltable.SetSqlSelect_Table()
		+ " WHERE "
		+ sqltable.strWhere;

	    cRowsDeleted = 
		sqldatabase.ExecuteNonQuery
		    (
		    sqlconn,
		    strSqlCommand,
		    sqltable.sqlparmlistWhere
		    );

	    // ---- Reset the temp var -----------------------
	    sqltable.sqlparmlistWhere = null;

	    return
		cRowsDeleted;
	}

	/// <summary>
	/// Builds, without executing, the delete script for one row keyed by an integer identity. The
	/// identity is written into strWhere as a literal, overwriting any earlier WHERE; for identity
	/// column Id and intIdentity 42 it becomes "Id=42".
	/// </summary>
	public override string SqlDelete_Batch
		(
		int			intIdentity
		)
	{
	    string			strDeleteChildren;

	    sqltable.VerifyValidForUpdateOperations();

	    // ---- Check for unset Identity property --------
	    if ( sqltable.descintegerIdentity == null )
		throw
		    new ExtCore_Exception
			(
			"Identity column was not specified for table \""
			+ sqltable.TableName
			+ "\", unable to construct SQL WHERE string."
			);

	    // ---- Delete the children in the override class --------
	    strDeleteChildren = sqltable.DeleteChildren( intIdentity );

	    // ---- Prepare the WHERE string -----------------
	    sqltable.strWhere = 
		sqltable.descintegerIdentity.Name
		+ "="
		+ intIdentity.ToString();

	    // The children's text comes first so a script run deletes child rows before the parent;
	    // the result ends with the newline added by SqlDelete_Batch().
	    return
		strDeleteChildren
		+ SqlDelete_Batch() ;
	}

	public override string SqlDelete_Batch
		(
		string			strIdentityParmName
		)
	{
	    sqltable.VerifyValidForUpdateOperations();

	    // ---- Check for unset Identity property --------
	    if ( sqltable.descintegerIdentity == null )
		throw
		    new ExtCore_Exception
			(
			"Identity column was not specified for table \""
			+ sqltable.TableName
			+ "\", unable to construct SQL WHERE string."
			);

	    // ---- Prepare the WHERE string -----------------
	    sqltable.strWhere = 
		sqltable.descintegerIdentity.Name
		+ "="
		+ strIdentityParmName;

	    return
		SqlDelete_Batch() ;
	}

	public override string SqlDelete_Batch
		(
		ExtCore_SqlParm		sqlparm
		)
	{
	    // Only the parameter's name is used, so its value has to be supplied by whatever runs the
	    // returned script.
	    return
		this.SqlDelete_Batch( sqlparm.ParmName );
	}

	/// <summary>
	/// Shared end of the batch variants: formats the DELETE from TableName and the current
	/// strWhere, ending in a newline so several statements can be joined into one script.
	/// </summary>
	public override string SqlDelete_Batch()
	{
	    string			strSqlCommand;

	    sqltable.VerifyValidForUpdateOperations();

	    // ---- Prepare the Command string----------------
	    strSqlCommand =
		"DELETE "
		+ sqltable.TableName
		+ " WHERE "
		+ sqltable.strWhere
		+ "\n";

	    return
		strSqlCommand;
	}

	/// <summary>
	/// Deletes rows of sqltable that have a match in sqltableJoin, using the DELETE ... FROM ...
	/// INNER JOIN form. sqltableJoin.strWhere supplies the ON condition and sqltable.strWhere the
	/// WHERE, giving text such as "DELETE TOP (10) A FROM A INNER JOIN B AS b ON ... WHERE ...".
	/// </summary>
	public override int SqlDelete_QualifiedByJoin
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_SqlTable	sqltableJoin
		)
	{
	    string		strSqlCommand;

	    strSqlCommand =
		"DELETE ";
	    // An empty strTop leaves out the TOP clause, so every matching row is deleted.
	    if ( sqltable.strTop != "" )
		strSqlCommand +=
		    "TOP ("
		    + sqltable.strTop
		    + ") ";
	    strSqlCommand +=
		sqltable.TableName
		+ " FROM "
		+ sqltable.TableName;

	    // ---- Join onto another table -------
	    strSqlCommand +=
		" INNER JOIN "
		+ sqltableJoin.TableName;

	    // The alias is added only when set; once it is added, the ON text has to refer to the
	    // joined table by that alias.
	    if ( sqltableJoin.TableNameAs != null )
		strSqlCommand +=
		    " AS "
		    + sqltableJoin.TableNameAs;

	    strSqlCommand +=
		" ON "
		+ sqltableJoin.strWhere;

	    strSqlCommand
		+= " WHERE "
		+ sqltable.strWhere
		+ "\n" ;

	    if ( sqltableJoin.sqlparmlistWhere != null )
	    {
		if ( sqltable.sqlparmlistWhere == null )
		    sqltable.sqlparmlistWhere = new ExtCore_SqlParmList( context );

		if ( sqltableJoin.sqlparmlistWhere != null )
		    throw
			new ExtCore_Exception();
	    }

	    // Goes through SqlExecuteNonQuery rather than sqldatabase directly, so a null sqlconn gets
	    // the primary connection locked for the call.
	    return
		this.SqlExecuteNonQuery
		    (
		    sqlconn,
		    strSqlCommand,
		    sqltable.sqlparmlistWhere
		    );
	}

	/// <summary>
	/// Removes every row of the table with an unconditioned DELETE and returns the count.
	/// </summary>
	public override int SqlDeleteAll
		(
		ExtCore_SqlConn		sqlconn
		)
	{
	    string		strSql;
	    int			nRows;

	    // ---- Apppend statement -----------------------------
	    strSql =
		"DELETE "
		+ sqltable.TableName;

	    nRows = 
		sqldatabase.ExecuteNonQuery
		    (
		    sqlconn,
		    strSql
		    );

	    return
		nRows;
	}

	// ---- Drops -------------------------------------------------------------
	public override void SqlDrop
		(
		ExtCore_SqlConn		sqlconn
		)
	{
	    // Drops the whole table; a failure is not caught and reaches the caller, unlike the
	    // constraint and index drops below.
	    string		strSql;

	    // ---- Append statement -----------------------------
	    strSql =
		"DROP TABLE "
		+ sqltable.TableName ;

	    sqldatabase.ExecuteNonQuery
		(
		sqlconn,
		strSql
		);
	}

        /// <summary>
        /// Drops a constraint by name. Any exception, not only a missing constraint, becomes a
        /// warning saying the constraint does not exist, with the exception's message appended so
        /// the real cause stays visible.
        /// </summary>
        public override void SqlDropConstraint
		(
		ExtCore_SqlConn		sqlconn,
		string			strNameConstraint
		)
	{
	    try
	    {
		string		strSql;

		// ---- Append statement -----------------------------
		strSql =
		    "ALTER TABLE "
		    + sqltable.TableName
		    + " DROP CONSTRAINT "
		    + strNameConstraint;

		sqldatabase.ExecuteNonQuery
		    (
		    sqlconn,
		    strSql
		    );
	    }
	    catch ( Exception e )
	    {
		ExtCore_Util.DisplayWarning
		    (
		    context,
		    "Constraint \""
		    + strNameConstraint
		    + "\" does not exist.  Drop request ignored."
		      + "\n"
		      + e.GetMessage()
		    );
	    }
	}

	/// <summary>
	/// Same as the named drop, taking the name from the check-constraint object; here the
	/// exception's own message is not shown in the warning.
	/// </summary>
	public override void SqlDropConstraint_Check
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_SqlCheckConstraint sqlcheckconstraint
		)
	{
	    try
	    {
		string		strSql;

		// ---- Append statement -----------------------------
		strSql =
		    "ALTER TABLE "
		    + sqltable.TableName
		    + " DROP CONSTRAINT "
		    + sqlcheckconstraint.Name;

		sqldatabase.ExecuteNonQuery
		    (
		    sqlconn,
		    strSql
		    );
	    }
	    catch ( Exception )
	    {
		ExtCore_Util.DisplayWarning
		    (
		    context,
		    "Constraint \""
		    + sqlcheckconstraint.Name
		    + "\" does not exist.  Drop request ignored."
		    );
	    }
	}

	/// <summary>
	/// Drops a foreign-key constraint whose name sqltable.GetConstraintName derives from descobj
	/// and the referenced column. Errors are reduced to a warning, as in the other constraint
	/// drops.
	/// </summary>
	public override void SqlDropConstraint_Foreign
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj,
		string			strTableRef,
		string			strColumnRef
		)
	{
	    // Starts empty so the warning can still be built if the name lookup itself throws before
	    // strName is set.
	    string		strName = "";
	    string		strSql;

	    try
	    {
		// ---- Parse the SQL name ------------
		strColumnRef = 
		    ExtCore_SqlTable.GetName
			(
			context,
			strColumnRef
			);
		// The column reference has already passed through GetName and is passed through
		// GetUnqualColumnName here before it feeds the constraint name.
		strColumnRef =
		    sqltable.GetUnqualColumnName( strColumnRef );

		strName =
		    sqltable.GetConstraintName
			(
			descobj,
			strColumnRef
			);

		// ---- Append statement -----------------------------
		strSql =
		    "ALTER TABLE "
		    + sqltable.TableName
		    + " DROP CONSTRAINT "
		    + strName;

		sqldatabase.ExecuteNonQuery
		    (
		    sqlconn,
		    strSql
		    );
	    }
	    catch ( Exception )
	    {
		ExtCore_Util.DisplayWarning
		    (
		    context,
		    "Constraint \""
		    + strName
		    + "\" does not exist.  Drop request ignored."
		    );
	    }
	}

	/// <summary>
	/// The overloads taking one to seven columns only pack their arguments into a list, in the
	/// order given, for the list form; the order matters because it fixes the constraint name that
	/// is dropped.
	/// </summary>
	public override void SqlDropConstraint_Unique
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );

	    SqlDropConstraint_Unique( sqlconn, listDescObj );
	}

	public override void SqlDropConstraint_Unique
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );

	    SqlDropConstraint_Unique( sqlconn, listDescObj );
	}

	public override void SqlDropConstraint_Unique
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2,
		ExtCore_DescObj		descobj3
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );
	    listDescObj.Add( descobj3 );

	    SqlDropConstraint_Unique( sqlconn, listDescObj );
	}

	public override void SqlDropConstraint_Unique
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2,
		ExtCore_DescObj		descobj3,
		ExtCore_DescObj		descobj4
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );
	    listDescObj.Add( descobj3 );
	    listDescObj.Add( descobj4 );

	    SqlDropConstraint_Unique( sqlconn, listDescObj );
	}

	public override void SqlDropConstraint_Unique
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2,
		ExtCore_DescObj		descobj3,
		ExtCore_DescObj		descobj4,
		ExtCore_DescObj		descobj5
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );
	    listDescObj.Add( descobj3 );
	    listDescObj.Add( descobj4 );
	    listDescObj.Add( descobj5 );

	    SqlDropConstraint_Unique( sqlconn, listDescObj );
	}

	public override void SqlDropConstraint_Unique
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2,
		ExtCore_DescObj		descobj3,
		ExtCore_DescObj		descobj4,
		ExtCore_DescObj		descobj5,
		ExtCore_DescObj		descobj6
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );
	    listDescObj.Add( descobj3 );
	    listDescObj.Add( descobj4 );
	    listDescObj.Add( descobj5 );
	    listDescObj.Add( descobj6 );

	    SqlDropConstraint_Unique( sqlconn, listDescObj );
	}

	public override void SqlDropConstraint_Unique
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2,
		ExtCore_DescObj		descobj3,
		ExtCore_DescObj		descobj4,
		ExtCore_DescObj		descobj5,
		ExtCore_DescObj		descobj6,
		ExtCore_DescObj		descobj7
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );
	    listDescObj.Add( descobj3 );
	    listDescObj.Add( descobj4 );
	    listDescObj.Add( descobj5 );
	    listDescObj.Add( descobj6 );
	    listDescObj.Add( descobj7 );

	    SqlDropConstraint_Unique( sqlconn, listDescObj );
	}

	/// <summary>
	/// Rebuilds the default unique-constraint name as UQ followed by an underscore and each column
	/// name, so columns A and B give UQ_A_B, then drops it. An empty list gives plain UQ.
	/// </summary>
	public override void SqlDropConstraint_Unique
		(
		ExtCore_SqlConn		sqlconn,
		List<ExtCore_DescObj>	listDescObj
		)
	{
	    string		strName = "";
	    string		strSql;
	    ExtCore_DescObj	descobj;
	    int			i;

	    try
	    {
		// ---- Construct the default constraint --------
		strName = "UQ";
		for ( i=0; i < listDescObj.Count; i++ )
		{
		    descobj = (ExtCore_DescObj)listDescObj[i];
		    strName +=
			"_"
			+ descobj.Name;
		}

		// ---- Append statement -----------------------------
		strSql =
		    "ALTER TABLE "
		    + sqltable.TableName
		    + " DROP CONSTRAINT "
		    + strName;

		sqldatabase.ExecuteNonQuery
		    (
		    sqlconn,
		    strSql
		    );
	    }
	    catch ( Exception )
	    {
		ExtCore_Util.DisplayWarning
		    (
		    context,
		    "Constraint \""
		    + strName
		    + "\" does not exist.  Drop request ignored."
		    );
	    }
	}

	/// <summary>
	/// Drops the default constraint on one column by looking up its name in sys.columns when the
	/// batch runs, then running ALTER TABLE ... DROP CONSTRAINT through a dynamic EXEC. Single
	/// quotes in the table and column names are doubled because both are placed inside quoted SQL
	/// literals.
	/// </summary>
	public override void SqlDropDefaultValue
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj
		)
	{
	    string		strSql;

	    strSql =
		"DECLARE @default sysname\n";
	    strSql +=
		"SELECT @default = object_name(default_object_id)\n";
	    strSql +=
		"   FROM sys.columns\n";
	    strSql +=
		"   WHERE object_id = object_id('"
		+ sqltable.TableName.Replace( "'", "''" )
		+ "')\n";
	    strSql +=
		"     AND name = '"
		+ descobj.Name.Replace( "'", "''" )
		+ "'\n"					    ;
	    // A column without a default leaves @default null, so nothing is executed and the call
	    // returns quietly.
	    strSql +=
		"if not @default is null\n";
	    strSql +=
		"begin\n";
	    strSql +=
		"   EXEC ('ALTER TABLE "
		+ sqltable.TableName.Replace( "'", "''" )
		+ " DROP CONSTRAINT ' + @default)\n";
	    strSql +=
		"end\n";
		
	    this.SqlExecuteNonQuery( sqlconn, strSql );
	}

	/// <summary>
	/// The overloads taking one to six columns pack them, in the given order, into a list for the
	/// list form, which builds the index name from that order.
	/// </summary>
	public override void SqlDropIndex
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );

	    this.SqlDropIndex( sqlconn, listDescObj );
	}

	public override void SqlDropIndex
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );

	    this.SqlDropIndex( sqlconn, listDescObj );
	}

	public override void SqlDropIndex
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2,
		ExtCore_DescObj		descobj3
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );
	    listDescObj.Add( descobj3 );

	    this.SqlDropIndex( sqlconn, listDescObj );
	}

	public override void SqlDropIndex
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2,
		ExtCore_DescObj		descobj3,
		ExtCore_DescObj		descobj4
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );
	    listDescObj.Add( descobj3 );
	    listDescObj.Add( descobj4 );

	    this.SqlDropIndex( sqlconn, listDescObj );
	}

	public override void SqlDropIndex
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2,
		ExtCore_DescObj		descobj3,
		ExtCore_DescObj		descobj4,
		ExtCore_DescObj		descobj5
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );
	    listDescObj.Add( descobj3 );
	    listDescObj.Add( descobj4 );
	    listDescObj.Add( descobj5 );

	    this.SqlDropIndex( sqlconn, listDescObj );
	}

	public override void SqlDropIndex
		(
		ExtCore_SqlConn		sqlconn,
		ExtCore_DescObj		descobj1,
		ExtCore_DescObj		descobj2,
		ExtCore_DescObj		descobj3,
		ExtCore_DescObj		descobj4,
		ExtCore_DescObj		descobj5,
		ExtCore_DescObj		descobj6
		)
	{
	    List<ExtCore_DescObj>	listDescObj;

	    listDescObj = new List<ExtCore_DescObj>();
	    listDescObj.Add( descobj1 );
	    listDescObj.Add( descobj2 );
	    listDescObj.Add( descobj3 );
	    listDescObj.Add( descobj4 );
	    listDescObj.Add( descobj5 );
	    listDescObj.Add( descobj6 );

	    this.SqlDropIndex( sqlconn, listDescObj );
	}

	/// <summary>
	/// Builds the index name as IX followed by an underscore and each column name, so columns A and
	/// B give IX_A_B, and drops it with ALTER TABLE ... DROP INDEX. Only ExtCore_OurSqlException
	/// becomes a warning; other exception types still reach the caller.
	/// </summary>
	public override void SqlDropIndex
		(
		ExtCore_SqlConn		sqlconn,
		List<ExtCore_DescObj>	listDescObj
		)
	{
	    string		strIndex;
	    string		strSql;
	    ExtCore_DescObj	descobj;
	    
	    strIndex = "IX";
	    for ( int i=0; i < listDescObj.Count; i++ )
	    {
		descobj = (ExtCore_DescObj)listDescObj[i];
		strIndex +=
		    "_"
		    + descobj.Name;
	    }

	    // ---- Append statement -----------------------------
	    strSql =
		"ALTER TABLE "
		+ sqltable.TableName
		+ " DROP INDEX "
		+ strIndex;

	    // ---- ExecuteNonQuery -----------
	    try
	    {
		sqldatabase.ExecuteNonQuery
		    (
		    sqlconn,
		    strSql,
		    0
		    );
	    }
	    catch ( ExtCore_OurSqlException )
	    {
		ExtCore_Util.DisplayWarning
		    (
		    context,
		    "Index \""
		    + strIndex
		    + "\" does not exist.  Drop request ignored."
		    );
	    }
	}

	/// <summary>
	/// Drops an index by explicit name using the DROP INDEX name ON table form, writing the command
	/// to the console before running it.
	/// </summary>
	public override void SqlDropIndex
		(
		ExtCore_SqlConn		sqlconn,
		string			strName
		)
	{
	    string		strSql;

	    // ---- Append statement -----------------------------
	    strSql =
		"DROP INDEX "
		+ strName
		+ " ON "
		+ sqltable.TableName ;
	    ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + " - cmd = " + strSql );

	    // ---- ExecuteNonQuery -----------
	    try
	    {
		sqldatabase.ExecuteNonQuery
		    (
		    sqlconn,
		    strSql,
		    0
		    );
	    }
	    catch ( ExtCore_OurSqlException )
	    {
		ExtCore_Util.DisplayWarning
		    (
		    context,
		    "Index \""
		    + strName
		    + "\" does not exist.  Drop request ignored."
		    );
	    }
	}

	/// <summary>
	/// Drops the view named by sqltable.ViewName rather than the table.
	/// </summary>
	public override void SqlDropView
		(
		ExtCore_SqlConn		sqlconn
		)
	{
	    string		strSql;

	    // An empty ViewName throws before any SQL is sent.
	    if ( sqltable.ViewName == "" )
		throw
		    new ExtCore_Exception();

	    // ---- Append statement -----------------------------
	    strSql =
		"DROP VIEW "
		+ sqltable.ViewName;

	    sqldatabase.ExecuteNonQuery
		(
		sqlconn,
		strSql
		);
	}

	/// <summary>
	/// Runs a statement without parameters. A null sqlconn means use the primary connection: it is
	/// locked here, the flag records that this call owns the lock, and the finally releases it even
	/// if the execute throws. A connection passed in is used as it is and never unlocked here.
	/// </summary>
	public override int SqlExecuteNonQuery
		(
		ExtCore_SqlConn		sqlconn,
		string			strCommand
		)
	{
	    bool		bExecuteLockPrimaryConnection ;
	    int			cRows;

	    bExecuteLockPrimaryConnection = false;
	    if ( sqlconn == null )
	    {
		LockPrimaryConnection( ref sqlconn ) ;
		bExecuteLockPrimaryConnection = true;
	    }
	    try
	    {
		cRows =
		    sqldatabase.ExecuteNonQuery
			(
			sqlconn,
			strCommand
			);
	    }
	    finally
	    {
		if ( bExecuteLockPrimaryConnection )
		    this.UnlockPrimaryConnection( ref sqlconn );
	    }

	    return
		cRows;
	}

	/// <summary>
	/// Same as the overload above, with the parameter list passed straight through to
	/// ExecuteNonQuery.
	/// </summary>
	public override int SqlExecuteNonQuery
		(
		ExtCore_SqlConn		sqlconn,
		string			strCommand,
		ExtCore_SqlParmList	sqlparmlist
		)
	{
	    bool		bExecuteLockPrimaryConnection ;
	    int			cRows;

	    bExecuteLockPrimaryConnection = false;
	    if ( sqlconn == null )
	    {
		LockPrimaryConnection( ref sqlconn ) ;
		bExecuteLockPrimaryConnection = true;
	    }
	    try
	    {
		cRows =
		    sqldatabase.ExecuteNonQuery
			(
			sqlconn,
			strCommand,
			sqlparmlist
			);
	    }
	    finally
	    {
		if ( bExecuteLockPrimaryConnection )
		    this.UnlockPrimaryConnection( ref sqlconn );
	    }

	    return
		cRows;
	}

        // ---- Load ----------------
	public void SqlFill
		(
		ExtCore_SqlConn		sqlconn
		)
	{
	    // Loads every row from the reader into sqltable.dtable. On the Desktop platform
	    // SqlFill_Desktop is used instead, which adds counting, row limits and progress display.
	    bool		bUnlockConnection = false;

            // ---- Platform check ------------
	    if ( context.global.PlatformType == ExtCore_PlatformType.Desktop )
	    {
		this.SqlFill_Desktop( sqlconn ) ;
		return ;
	    }

	    // ---- Check for "load-extra" ------------------
	    if ( sqltable.LoadExtraMode )
		throw
		    new ExtCore_Exception
			(
			"in load-extra mode"
			);

	    try
	    {
		// ---- Trigger another repaint for non-Windows clients -----
		if ( sqltable.DoEvents )
		    context.global.DoEvents();

		// ---- Lock the connection so abort can be applied -----------
		if ( sqlconn == null )
		{
		    // Only a lock taken here is released in the outer finally. In developer sessions a
		    // non-zero DebugDelay sleeps three times, pumping events between the sleeps, so the
		    // load is held back by three times DebugDelay.
		    LockPrimaryConnection( ref sqlconn );
		    if ( context.global.Developer )
		      if ( sqltable.DebugDelay != 0 )
		      {
			System.Threading.Thread.Sleep(sqltable.DebugDelay);
			if ( sqltable.DoEvents )
			  context.global.DoEvents();
			System.Threading.Thread.Sleep(sqltable.DebugDelay);
			if ( sqltable.DoEvents )
			  context.global.DoEvents();
			System.Threading.Thread.Sleep(sqltable.DebugDelay);
			if ( sqltable.DoEvents )
			  context.global.DoEvents();
		      }
		    bUnlockConnection = true;
		}

		// ---- Execute reader -------------------------------
		OpenReader(sqlconn);
		try
		{
		    // ---- Trigger another repaint -----------------------
		    if ( sqltable.DoEvents )
			context.global.DoEvents();

		    // BeginLoadData suspends notifications and constraint checks while rows are added;
		    // AcceptChanges after EndLoadData marks the loaded rows Unchanged so they are not seen
		    // as pending inserts.
		    sqltable.dtable.BeginLoadData();
		    while
			( sqltable.ReadNext(sqlconn) )
		    {
			sqltable.CreateDataRow();
		    }
		    sqltable.dtable.EndLoadData();
		    sqltable.dtable.AcceptChanges();
		}
		finally
		{
		    // The inner finally closes the reader even if reading a row fails, before the outer
		    // finally releases any connection lock.
		    CloseReader(sqlconn);
		}

		// ---- We're done -------------------------
		sqltable.MarkAsLoaded(sqltable);
	    }
	    finally
	    {
		// ---- Unlock the connection --------------
		if ( bUnlockConnection )
		    this.UnlockPrimaryConnection( ref sqlconn );
	    }
	}

        /// <summary>
        /// Desktop load with an up-front row count, a hard row limit, a confirmation prompt above a
        /// threshold, and a progress window whose cancel button can stop the load.
        /// </summary>
        public void SqlFill_Desktop
		(
		ExtCore_SqlConn		sqlconn
		)
	{
	    int		nCount = 0 ;
	    int		nShow = 0;
	    int		n = 0;
	    int		nShowIncrement;
	    bool	bUnlockConnection = false;
	    DateTime	dtStart;
	    DateTime	dtStartTransfer;
	    TimeSpan	timespanElapsed;
	    double	dblRate;

	    // ---- Check for "load-extra" ------------------
	    if ( sqltable.LoadExtraMode )
		throw
		    new ExtCore_Exception
			(
			"in load-extra mode"
			);

            dtStart =
		System.DateTime.Now;

	    try
	    {
		// ---- Count the load ---------------------------
		if ( sqltable.GridControl != null )
		    sqltable.GridControl.CaptionText =
			"Requesting record count, please wait...";

		// ---- Trigger another repaint for non-Windows clients -----
		if ( sqltable.DoEvents )
		    context.global.DoEvents();

		// ---- Only if we will be using the persistant progress bar?
		if ( sqltable.ShowProgressBarDuringLoad )
		{
		    // The count runs before the load; GetCountNet20 also stores a server process id in
		    // sqltable.SPID, which the cancel path later uses to kill the running query.
		    n = sqltable.GetCountNet20( sqlconn, out sqltable.SPID );

		    // ---- Reject loads over the allowed maximum --------
		    if (
			sqltable.intLoadMaxRows != 0
			&&
			n > sqltable.intLoadMaxRows
			)
		    {
			// Above intLoadMaxRows the load is refused with an error and nothing is read; a limit
			// of 0 turns the check off, as does a threshold of 0 for the prompt below.
			string strMessage =
			    "Search yields "
			    + ExtCore_Int32.GetFormatted( context, n )
			    + " rows.  This number exceeds the allowed maximum of "
			    + ExtCore_Int32.GetFormatted( context, sqltable.intLoadMaxRows )
			    + " rows, so the operation is rejected.  You can either ask the systems administrator to change your allowed maximum, or further qualify the search.";

			ExtCore_Util.DisplayError( context, strMessage ) ;
			return ;
		    }

		    // ---- Warn and throttle --------
		    if (
			sqltable.intLoadVerifyThreshold != 0
			&&
			n > sqltable.intLoadVerifyThreshold
			)
		    {
			string		  strMessage;
			ExtCore_DialogResult dialogresult;

			strMessage =
			    "Search yields "
			    + ExtCore_Int32.GetFormatted( context, n )
			    + " rows.  Do you wish to continue?" ;

			// Cancel ends the method before any connection lock or reader has been opened, so
			// nothing needs releasing.
			dialogresult = ExtCore_MessageBox.VerifyIntent_Warning_OKCancel( context, strMessage );
			if ( dialogresult == ExtCore_DialogResult.Cancel )
			    return ;
		    }
		}
		// ---- Same, but for different reasons ------
		else
		    if ( sqltable.panelprocess != null )
		    {
			// Without the progress-bar option the count is still taken when panelprocess is set;
			// otherwise n stays 0, which picks the smallest text increment of 10 below.
			n = sqltable.GetCountNet20( sqlconn, out sqltable.SPID );
		    }

		// ---- Calculate the show increment -----
		if ( n < 500 )
		    nShowIncrement = 10 ;
		else
		    if ( n < 50000 )
			nShowIncrement = 100 ;
		    else
			nShowIncrement = 1000;

		// ---- Okay, load it --------------------------
		if ( sqltable.GridControl != null )
		    sqltable.GridControl.CaptionText =
			n + " records found.  Preparing for data transfer...";

		// ---- Trigger another repaint for non-Windows clients -----
		if ( sqltable.DoEvents )
		    context.global.DoEvents();

		// ---- Lock the connection so abort can be applied -----------
		if ( sqlconn == null )
		{
		    // As in SqlFill, only a lock taken here is released in the finally, and the same
		    // developer delay applies.
		    LockPrimaryConnection( ref sqlconn );
		    if ( context.global.Developer )
		      if ( sqltable.DebugDelay != 0)
		      {
			System.Threading.Thread.Sleep(sqltable.DebugDelay);
			if ( sqltable.DoEvents )
			  context.global.DoEvents();
			System.Threading.Thread.Sleep(sqltable.DebugDelay);
			if ( sqltable.DoEvents )
			  context.global.DoEvents();
			System.Threading.Thread.Sleep(sqltable.DebugDelay);
			if ( sqltable.DoEvents )
			  context.global.DoEvents();
		      }
		    bUnlockConnection = true;
		}

		// ---- Start any blowout screen if it's a zillion records -------
		if ( n > 500 )
		{
		    // Above 500 rows the progress window opens up front, unless one is already open,
		    // starting at 0 and stepping by the chosen increment.
		    if ( sqltable.ProgressForm == null )
			sqltable.ProgressOpen(n);
		    sqltable.ProgressControlSet.SetValue( nCount ) ;
		    sqltable.ProgressControlSet.SetStep( nShowIncrement ) ;
		    sqltable.ProgressControlSet.SetText
			(
			nCount + " of " + n + " records received."
			);
		    sqltable.ProgressControlSet.Step() ;
		}

		// ---- Fetch one at a time  --------------------------
		OpenReader(sqlconn);
		// A cancel pressed before reading begins closes the reader, ignoring any error from that,
		// marks the table loaded without reading any rows, and closes the window.
		if ( sqltable.ProgressForm != null )
		  if ( sqltable.ProgressForm.Cancel )
		  {
		    try
		    {
			CloseReader(sqlconn);
		    }
		    catch ( Exception )
		    {
		    }

		    sqltable.MarkAsLoaded(sqltable);
		    sqltable.ProgressClose() ;
		    return ;
		  }
		try
		{
		    if ( sqltable.GridControl != null )
		    {
			sqltable.GridControl.CaptionText =
			    n + " records found.  Transferring...";
			dtStartTransfer = System.DateTime.Now;
			   dtStartTransfer.AddMilliseconds(500.0);
		    }

		    // ---- Trigger another repaint for non-Windows clients -----
		    if ( sqltable.DoEvents )
			context.global.DoEvents();
		     
		    sqltable.dtable.BeginLoadData();
		    // Timing starts here, so the rate estimate below measures only row transfer and not
		    // the count or the reader opening.
		    dtStartTransfer = System.DateTime.Now;
		    while ( sqltable.ReadNext(sqlconn) )
		    {
		      sqltable.CreateDataRow();

		      // ---- Blowout screen management -------------------------
		      nCount++;
		      nShow++;
		      if ( sqltable.ProgressForm != null )
		      {
			// On cancel the loop stops; if the count captured an SPID, that server process is
			// killed first so the query also stops on the server.
			if ( sqltable.ProgressForm.Cancel )
			{
			    if ( sqltable.SPID == 0 )
				break;
			    sqltable.SqlKill( sqltable.SPID ) ;
			    break;
			}
			// The text is refreshed every nShowIncrement rows: for n = 20000 the increment is 100,
			// so it changes at 100, 200, 300 rows and so on, and nShow restarts from 0 after each
			// refresh.
			if ( nShow == nShowIncrement ) 
			{
			    sqltable.ProgressControlSet.SetText
				(
				ExtCore_Int32.GetFormatted( context, nCount ) + " of " + ExtCore_Int32.GetFormatted( context, n ) + " records received."
				);
			    nShow = 0 ;
			}
		      }
		      else
			if ( nShow == 100 )
			{
			    // ---- Must not have made it, and some data has been --------
			    // ---- transferred at that point. ---------------------------
			    timespanElapsed =
				System.DateTime.Now -
				dtStartTransfer;

			    // ---- Calculate the rate of increase --------------
			    dblRate = nCount / timespanElapsed.TotalSeconds;
			    // When no progress window exists, every 100 rows the transfer rate is estimated
			    // and a window is opened if the remaining rows are expected to take at least one
			    // second. For n = 400 and 100 rows in 0.5 s the rate is 200 rows/s, and
			    // (400-100)/200 = 1.5 truncates to 1, so the window opens.
			    if ( (int)((n-nCount)/dblRate) > 0 )
			    {
				sqltable.ProgressOpen(n);
				sqltable.ProgressControlSet.SetValue( nCount ) ;
				sqltable.ProgressControlSet.SetStep( 10 ) ;
				sqltable.ProgressControlSet.SetText
				    (
				    nCount + " of " + n + " records received."
				    );
			    }

			    nShow = 0 ;
			}

		      // ---- Trigger another repaint for non-Windows -----
		      if ( sqltable.DoEvents )
			context.global.DoEvents();
		    }
		    sqltable.dtable.EndLoadData();
		    sqltable.dtable.AcceptChanges();
		}
		catch ( Exception ex )
		{
		    // On error the reader is closed first; Dynamic and SqlProc connections rethrow the
		    // original exception, while others wrap its message and stack trace in an
		    // ExtCore_Exception.
		    CloseReader(sqlconn);
		    if ( sqlconn.ConnectionType == SqlConnectionType.Dynamic
			    ||
			    sqlconn.ConnectionType == SqlConnectionType.SqlProc )
			throw;

		    throw
			new ExtCore_Exception
			    (
			    ex.GetMessage() + "\n" + ex.StackTrace + "\n"
			    );
		}
		// Normal path: the reader is closed only after the whole result has been read, then the
		// table is marked loaded.
		CloseReader(sqlconn);

		// ---- We're done -------------------------
		sqltable.MarkAsLoaded(sqltable);

		if ( sqltable.ProgressForm != null )
			sqltable.ProgressClose() ;
	    }
	    finally
	    {
		// ---- Stop any possible screen work ------
		if ( sqltable.ProgressForm != null )
		    sqltable.ProgressClose() ;

		// ---- Unlock the connection --------------
		if ( bUnlockConnection )
		    this.UnlockPrimaryConnection( ref sqlconn );
	    }
	}
    }
}
