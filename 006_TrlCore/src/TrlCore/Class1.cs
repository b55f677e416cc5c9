/*
 * Groups households by street and orders the groups by a street name whose leading direction
 * letter is moved to the end. It also builds T-SQL stored procedure text in separate buffers, then
 * joins them, drops the procedure and re-creates it on the server. The two derived builders emit
 * nested loops that walk a contact-id table parameter and, for each contact, an attribute-id table
 * parameter, inserting a missing assignment row or deleting one for each pair. Create must run on
 * a fresh builder, because every buffer only grows. The matching static Call runs the finished
 * procedure with both table parameters and returns its return value.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using ExtCore;

namespace TrlCore
{
/// <summary>
/// Sorting a list of these uses CompareTo, so groups are ordered by GetSortName rather than by
/// StreetName as stored.
/// </summary>
public class TrlCore_StreetGroup : IComparable
	{
	/// <summary>
	/// Shared context passed to every ExtCore helper call here, including the Households list and
	/// the Substring calls in GetSortName.
	/// </summary>
	public TrlCore_Context context;
	public ExtCore_ArrayList Households;
	public string City;
	public string County;
	public string PrecinctCode;
	public string PrecinctName;
	public string StreetName;
	//--------------------------------------------------
	public TrlCore_StreetGroup (TrlCore_Context context)
		{
		this.context = context;
		Households = new ExtCore_ArrayList (context);
		}// public TrlCore_StreetGroup (TrlCore_Context context)
	//--------------------------------------------------
	public int CompareTo(object objValue)
		{
		// A non-StreetGroup argument throws InvalidCastException here; a null argument passes the
		// cast and then fails on the GetSortName call below.
		TrlCore_StreetGroup streetgroup2 = (TrlCore_StreetGroup)objValue;
		//------------------------------
		string s = streetgroup2.GetSortName ();
		// string.CompareTo compares using the current culture, so group order can change with
		// culture settings.
		return GetSortName().CompareTo (s);
		}
	//--------------------------------------------------
	public string GetSortName ()
		{
		// Defaults to the stored name, which is returned unchanged when no case below matches.
		string s = StreetName;
		// Takes a prefix of up to two characters as produced by ExtCore_String.Substring; only a
		// prefix equal to one of the single letters below changes the result.
		string s1 = ExtCore_String.Substring (context, s, 0, 2);
		// On a match, the text from index 2 onward gets the letter appended after a space, so the
		// direction letter sorts after the rest of the name.
		switch (s1)
			{
			case "E":
				s = ExtCore_String.Substring (context, s, 2) + " E";
				break;
			case "W":
				s = ExtCore_String.Substring (context, s, 2) + " W";
				break;
			case "N":
				s = ExtCore_String.Substring (context, s, 2) + " N";
				break;
			case "S":
				s = ExtCore_String.Substring (context, s, 2) + " S";
				break;
			}// switch (s1)
		//------------------------------
		return s;
		}// public string GetSortName ()
	}// public class TrlCore_StreetGroup : IComparable
}

namespace TrlCore
{
//**************************************************
public class TrlCore_TSqlProc
	{
	public TrlCore_Context context;
	/// <summary>
	/// When true, RefreshProc wraps the body in a natively compiled declaration and adds a closing
	/// END; it is false by default, and the derived builders leave it that way.
	/// </summary>
	public bool NativelyCompiled;
	/// <summary>
	/// Separate buffers let parameters, variables, body and trailer be appended in any order, while
	/// GetCommand still joins them in a fixed order; 4000 is only the starting capacity.
	/// </summary>
	public StringBuilder stringbuilderHeader = new StringBuilder (4000);
	public StringBuilder stringbuilderBody = new StringBuilder (4000);
	public StringBuilder stringbuilderParameters = new StringBuilder (4000);
	public StringBuilder stringbuilderTrailer = new StringBuilder (4000);
	public StringBuilder stringbuilderVariables = new StringBuilder (4000);
	/// <summary>
	/// Names already declared, which DeclareVariable uses to skip repeats.
	/// </summary>
	public ExtCore_ArrayList Variables;
	/// <summary>
	/// Set by RefreshProc from the method key before the procedure is dropped and re-created.
	/// </summary>
	public string ProcedureName;
	//--------------------------------------------------
	public TrlCore_TSqlProc (TrlCore_Context context)
		{
		this.context = context;
		Variables = new ExtCore_ArrayList (context);
		}// public TrlCore_TSqlProc (TrlCore_Context context)
	//--------------------------------------------------
	public void AppendBodyLine (string strText)
		{
		stringbuilderBody.AppendLine (strText);
		}// public void AppendBodyLine (string strText)
	//--------------------------------------------------
	public void AppendHeaderLine (string strText)
		{
		stringbuilderHeader.AppendLine (strText);
		}// public void AppendHeaderLine (string strText)
	//--------------------------------------------------
	public void AppendParameterLine (string strText)
		{
		// Every parameter after the first gets a leading comma, so two calls give "@A t READONLY"
		// and ",@B t READONLY" on separate lines, a valid list with no trailing comma.
		if (stringbuilderParameters.Length != 0)strText = "," + strText;
		stringbuilderParameters.AppendLine (strText);
		}// public void AppendParameterLine (string strText)
	//--------------------------------------------------
	public void AppendTrailerLine (string strText)
		{
		stringbuilderTrailer.AppendLine (strText);
		}// public void AppendTrailerLine (string strText)
	//--------------------------------------------------
	public void AppendVariableLine (string strText)
		{
		stringbuilderVariables.AppendLine (strText);
		}// public void AppendVariableLine (string strText)
	//--------------------------------------------------
	public void CreateControlLoop_IdentityRecords
		(string strTable, string strIdentityKey, ExtCore_Delegate_SqlBuilder delegatesqlbuilder)
		{
		//------------------------------
		DeclareVariable ("@" + strIdentityKey, "int");
		// Both declarations go through DeclareVariable, so reusing a key name in another loop
		// emits no duplicate DECLARE.
		DeclareVariable ("@Last" + strIdentityKey, "int");
		//------------------------------
		AppendBodyLine ("SET @" + strIdentityKey + " = -1");
		// The generated loop walks the CL053032 values of strTable in ascending order: it starts
		// at -1, and each pass remembers the current key, resets it to 0 and selects the smallest
		// key above the remembered one. For keys 5 and 9, the passes pick 5, then 9, then find
		// nothing, keep 0 and exit.
		AppendBodyLine ("WHILE @" + strIdentityKey + " <> 0");
		AppendBodyLine ("BEGIN");
		AppendBodyLine ("   SET @Last" + strIdentityKey + " = @" + strIdentityKey + ";");
		// The reset to 0 is what ends the loop, because a SELECT that matches no row leaves the
		// variable unchanged. It also means keys must be positive: a key of 0 stops the loop, and
		// negative keys are never above -1.
		AppendBodyLine ("   SET @" + strIdentityKey + " = 0;");
		// The column CL053032 is fixed whatever strTable is, so every table passed in must have
		// that column.
		AppendBodyLine ("   SELECT TOP (1) @" + strIdentityKey + " = CL053032 FROM " + strTable + " WHERE CL053032 > @Last" + strIdentityKey + " ORDER BY CL053032;");
		AppendBodyLine ("   IF @" + strIdentityKey + " <> 0");
		AppendBodyLine ("      BEGIN");
		// The delegate appends its own lines here, inside the per-key block. A delegate that calls
		// this method again produces a nested loop whose SET to -1 runs on every outer pass,
		// restarting the inner walk.
		delegatesqlbuilder();
		AppendBodyLine ("      END");
		AppendBodyLine ("END");
		}// public void CreateControlLoop_IdentityRecords ...
	//--------------------------------------------------
	public void CreateProcDeclaration_Interpreted (string strProcedureName)
		{
		AppendHeaderLine ("CREATE PROC " + strProcedureName);
		// Appends the collected parameter list after the name, so it must follow all
		// DeclareParameter calls; RefreshProc calls it last for that reason.
		stringbuilderHeader.Append (stringbuilderParameters);
		AppendHeaderLine ("AS");
		}// public void CreateProcDeclaration_Interpreted ...
	//--------------------------------------------------
	public void CreateProcDeclaration_NativelyCompiled (string strProcedureName)
		{
		AppendHeaderLine ("CREATE PROC " + strProcedureName);
		AppendHeaderLine ("(");
		stringbuilderHeader.Append (stringbuilderParameters);
		AppendHeaderLine (")");
		AppendHeaderLine ("WITH NATIVE_COMPILATION,SCHEMABINDING,EXECUTE AS OWNER");
		AppendHeaderLine ("AS");
		// BEGIN ATOMIC opens a block that stays open until the END that RefreshProc adds to the
		// trailer.
		AppendHeaderLine ("BEGIN ATOMIC WITH (TRANSACTION ISOLATION LEVEL = SNAPSHOT, LANGUAGE = N'us_english')");
		}// public void CreateProcDeclaration_NativelyCompiled ...
	//--------------------------------------------------
	public void DeclareParameter (string strParmName, string strType, string strOption)
		{
		// strOption follows the type, for example READONLY for the table parameters of the derived
		// builders.
		string s = strParmName + " " + strType + " " + strOption;
		AppendParameterLine (s);
		}// public void DeclareParameter (string strParmName, string strType, string strOption)
	//--------------------------------------------------
	public void DeclareVariable (string strVarName, string strType)
		{
		// Repeated names are ignored, and the first type given is kept.
		if (Variables.IndexOf (strVarName) != (-1))return;
		//------------------------------
		Variables.Add (strVarName);
		AppendVariableLine ("DECLARE " + strVarName + " " + strType + ";");
		}// public void DeclareVariable (string strVarName, string strType)
	//--------------------------------------------------
	public string GetCommand ()
		{
		// RefreshProc builds the header after the body, yet it is placed first here. The variables
		// come next, so every DECLARE precedes the body that uses it.
		string s = stringbuilderHeader.ToString() + stringbuilderVariables.ToString() + stringbuilderBody.ToString() + stringbuilderTrailer.ToString();
		return s;
		}// public string GetCommand ()
	//--------------------------------------------------
	public void RefreshProc (ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn, int intMethodKey)
		{
		// The matching Call must use the same method key, so that its command names the procedure
		// created here.
		ProcedureName = ExtCore_SqlProc.GetProcName (context, intMethodKey);
		//------------------------------
		string strCommand;
		//------------------------------drop the existing proc, if any
		try
			{
			// Any failure of the drop, such as the procedure not existing yet, is swallowed so
			// that creation still runs.
			strCommand = "DROP PROC " + ProcedureName + "\n";
			sqldatabase.ExecuteNonQuery (sqlconn, strCommand);
			}
		catch (Exception){}
		//------------------------------
		if (NativelyCompiled)
			{
			CreateProcDeclaration_NativelyCompiled (ProcedureName);
			// Closes the BEGIN ATOMIC block opened by the native declaration; the interpreted form
			// needs no trailer.
			AppendTrailerLine ("END");
			}
		else
			{
			CreateProcDeclaration_Interpreted (ProcedureName);
			}
		//------------------------------
		strCommand = GetCommand ();
		//------------------------------create the new proc
		try
			{
			sqldatabase.ExecuteNonQuery (sqlconn, strCommand);
			}
		catch (Exception ex)
			{
			// Creation errors are displayed and not thrown, so the caller returns normally even
			// when the procedure was not created.
			ExtCore_Util.DisplayError (context, ExtCore_Debug.GetSourceLoc ("RefreshProc") + " - error creating proc -- " + ex.GetMessage());
			}
		//------------------------------
		}// public void RefreshProc ...
	}// public class TrlCore_TSqlProc
//**************************************************
public class TrlCore_TSqlProc_CreateAttributeAssignments : TrlCore_TSqlProc
	{
	/// <summary>
	/// Hides the base field with a read-only property that returns the same context object.
	/// </summary>
	public new TrlCore_Context context {get{return (TrlCore_Context)base.context;}}
	//--------------------------------------------------
	public string TableName_ContactId;
	/// <summary>
	/// Names of the two table parameters, set by Create and read by the nested loop builders; they
	/// must match the names that Call sends.
	/// </summary>
	public string TableName_AttributeId;
	//--------------------------------------------------
	public TrlCore_TSqlProc_CreateAttributeAssignments (TrlCore_Context context) : base (context)
		{}
	//--------------------------------------------------
	public static int Call (TrlCore_Context context, ExtCore_SqlConn sqlconn, ExtCore_DataTable datatableContactId, ExtCore_DataTable datatableAttributeId)
		{
		// The command runs on the caller's connection; its text is replaced below by the procedure
		// name.
		SqlCommand cmd = (SqlCommand)sqlconn.GetCommand ("");
		//------------------------------
		string strName1, strNameP;
		SqlParameter sqlparm;
		//------------------------------
		strName1 = "PM053028";
		strNameP = "@" + strName1;
		// Structured marks a table-valued parameter; the name must equal a parameter declared by
		// Create.
		sqlparm = cmd.Parameters.Add(new SqlParameter(strNameP, SqlDbType.Structured));
		sqlparm.SourceColumn = strName1;
		sqlparm.Value = datatableContactId;
		//------------------------------
		strName1 = "PM053027";
		strNameP = "@" + strName1;
		sqlparm = cmd.Parameters.Add(new SqlParameter(strNameP, SqlDbType.Structured));
		sqlparm.SourceColumn = strName1;
		sqlparm.Value = datatableAttributeId;
		//------------------------------
		var SqlParameterReturn = cmd.Parameters.Add(new SqlParameter());
		// Captures the procedure's return status, which is read after execution and cast to int.
		SqlParameterReturn.Direction = ParameterDirection.ReturnValue;
		//------------------------------
		cmd.CommandType = CommandType.StoredProcedure;
		cmd.CommandText = ExtCore_SqlProc.GetProcName (context, 128167);
		// Allows 180 seconds for the whole run, which grows with the number of contacts times
		// attributes.
		cmd.CommandTimeout = 180;
		//------------------------------
		try
			{
			cmd.ExecuteNonQuery();
			}
		catch (SqlException ex)
			{
			string strError;
			strError = ex.GetMessage ();
			// CommandText holds the procedure name here, so the message names the procedure that
			// failed.
			strError = strError + "\n\nSQL=\n" + cmd.CommandText;
			throw new ExtCore_OurSqlException (context, strError, ex);
			}
		catch (Exception)
			{
			// Other exceptions are rethrown with their original stack.
			throw;
			}
		//------------------------------
		return (int)SqlParameterReturn.Value;
		}// public static int Call (TrlCore_Context context, ExtCore_SqlConn sqlconn, ExtCore_DataTable datatableContactId, ExtCore_DataTable datatableAttributeId)
	//--------------------------------------------------
	public void Create (ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
		{
		TableName_ContactId = "@PM053028";
		TableName_AttributeId = "@PM053027";
		// Table-valued parameters must be READONLY; both use the same table type, which has to
		// carry the CL053032 column the loops read.
		DeclareParameter (TableName_ContactId, "AlrolorUser.TT053033", "READONLY");
		DeclareParameter (TableName_AttributeId, "AlrolorUser.TT053033", "READONLY");
		//------------------------------
		DeclareVariable ("@DateTimeNow", "datetime");
		// Set once before the loops, so every row inserted in one call gets the same timestamp.
		AppendBodyLine ("SET @DateTimeNow = GETDATE();");
		//------------------------------
		CreateControlLoop_IdentityRecords (TableName_ContactId, "ContactId", Create_ProcessContact);
		//------------------------------
		RefreshProc (sqldatabase, sqlconn, 128167);
		}// public void Create (ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
	//--------------------------------------------------
	public void Create_ProcessAttribute ()
		{
		// Supplies the column names and table name for the assignment rows.
		var tsqltable = new TrlCore_SqlTable_VoterAttributeAssignment (context);
		//------------------------------
		DeclareVariable ("@ContactAttributeAssignmentId", "int");
		// Reset for each contact and attribute pair, because the SELECT below leaves the variable
		// unchanged when no row matches; without the reset, an earlier pair's id would block this
		// insert.
		AppendBodyLine ("SET @ContactAttributeAssignmentId = 0");
		string strRelation = ExtCore_SqlTable.StringFromRelation (context, tsqltable.ContactId, "=", "@ContactId", false);
		strRelation = ExtCore_SqlTable.StringFromRelationAnd (context, strRelation, tsqltable.AttributeId, "=", "@AttributeId", false);
		AppendBodyLine ("SELECT @ContactAttributeAssignmentId = " + tsqltable.ContactAttributeAssignId.Name + " FROM AlrolorUser.TB043304 WHERE " + strRelation + ";");
		//------------------------------
		AppendBodyLine ("IF @ContactAttributeAssignmentId = 0");
		//------------------------------
		string strSetFNs = (tsqltable.ContactId.Name + "," + tsqltable.AttributeId.Name + "," + tsqltable.DateTimeSet.Name);
		// The values line up position by position with the column list above.
		string strSetVNs = ("@ContactId,@AttributeId,@DateTimeNow");
		// The IF emitted just before has no BEGIN, so it covers only this INSERT.
		AppendBodyLine ("INSERT INTO AlrolorUser." + tsqltable.TableName + " (" + strSetFNs + ") VALUES (" + strSetVNs + ");");
		}// public void Create_ProcessAttribute ()
	//--------------------------------------------------
	public void Create_ProcessContact ()
		{
		// Emits the inner attribute loop inside the outer contact loop, so the attribute step runs
		// for every pair; 2 contacts and 3 attributes give 6 passes.
		CreateControlLoop_IdentityRecords (TableName_AttributeId, "AttributeId", Create_ProcessAttribute);
		}// public void Create_ProcessContact()
	//--------------------------------------------------
	public static void Create_Static (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
		{
		// A fresh builder is needed because every buffer and the Variables list only grow.
		var tsqlproc = new TrlCore_TSqlProc_CreateAttributeAssignments (context);
		tsqlproc.Create (sqldatabase, sqlconn);
		return;
		}// public static void Create_Static (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
	}// public class TrlCore_TSqlProc_CreateAttributeAssignments : TrlCore_TSqlProc
//**************************************************
public class TrlCore_TSqlProc_DeleteAttributeAssignments : TrlCore_TSqlProc
	{
	public new TrlCore_Context context {get{return (TrlCore_Context)base.context;}}
	//--------------------------------------------------
	public string TableName_ContactId;
	public string TableName_AttributeId;
	//--------------------------------------------------
	public TrlCore_TSqlProc_DeleteAttributeAssignments (TrlCore_Context context) : base (context)
		{}
	//--------------------------------------------------
	public static int Call (TrlCore_Context context, ExtCore_SqlConn sqlconn, ExtCore_DataTable datatableContactId, ExtCore_DataTable datatableAttributeId)
		{
		SqlCommand cmd = (SqlCommand)sqlconn.GetCommand ("");
		//------------------------------
		string strName1, strNameP;
		SqlParameter sqlparm;
		//------------------------------
		strName1 = "PM053028";
		strNameP = "@" + strName1;
		sqlparm = cmd.Parameters.Add(new SqlParameter(strNameP, SqlDbType.Structured));
		sqlparm.SourceColumn = strName1;
		sqlparm.Value = datatableContactId;
		//------------------------------
		strName1 = "PM053027";
		strNameP = "@" + strName1;
		sqlparm = cmd.Parameters.Add(new SqlParameter(strNameP, SqlDbType.Structured));
		sqlparm.SourceColumn = strName1;
		sqlparm.Value = datatableAttributeId;
		//------------------------------
		var SqlParameterReturn = cmd.Parameters.Add(new SqlParameter());
		SqlParameterReturn.Direction = ParameterDirection.ReturnValue;
		//------------------------------
		cmd.CommandType = CommandType.StoredProcedure;
		// Uses the same key that this class's Create passes to RefreshProc, which differs from the
		// key of the insert procedure.
		cmd.CommandText = ExtCore_SqlProc.GetProcName (context, 128134);
		cmd.CommandTimeout = 180;
		//------------------------------
		try
			{
			cmd.ExecuteNonQuery();
			}
		catch (SqlException ex)
			{
			string strError;
			strError = ex.GetMessage ();
			strError = strError + "\n\nSQL=\n" + cmd.CommandText;
			throw new ExtCore_OurSqlException (context, strError, ex);
			}
		catch (Exception)
			{
			throw;
			}
		//------------------------------
		return (int)SqlParameterReturn.Value;
		}// public static int Call (TrlCore_Context context, ExtCore_SqlConn sqlconn, ExtCore_DataTable datatableContactId, ExtCore_DataTable datatableAttributeId)
	//--------------------------------------------------
	public void Create (ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
		{
		TableName_ContactId = "@PM053028";
		TableName_AttributeId = "@PM053027";
		DeclareParameter (TableName_ContactId, "AlrolorUser.TT053033", "READONLY");
		DeclareParameter (TableName_AttributeId, "AlrolorUser.TT053033", "READONLY");
		//------------------------------
		CreateControlLoop_IdentityRecords (TableName_ContactId, "ContactId", Create_ProcessContact);
		//------------------------------
		RefreshProc (sqldatabase, sqlconn, 128134);
		}// public void Create (ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
	//--------------------------------------------------
	public void Create_ProcessAttribute ()
		{
		// Deletes every row matching the current pair; a pair with no row deletes nothing, so no
		// existence check is emitted.
		AppendBodyLine ("DELETE AlrolorUser.TB043304 WHERE CL043307 = @ContactId AND CL043305 = @AttributeId;");
		}// public void Create_ProcessAttribute ()
	//--------------------------------------------------
	public void Create_ProcessContact ()
		{
		CreateControlLoop_IdentityRecords (TableName_AttributeId, "AttributeId", Create_ProcessAttribute);
		}// public void Create_ProcessContact()
	//--------------------------------------------------
	public static void Create_Static (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
		{
		var tsqlproc = new TrlCore_TSqlProc_DeleteAttributeAssignments (context);
		tsqlproc.Create (sqldatabase, sqlconn);
		return;
		}// public static void Create_Static (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
	}// public class TrlCore_TSqlProc_DeleteAttributeAssignments : TrlCore_TSqlProc
}// namespace TrlCore
