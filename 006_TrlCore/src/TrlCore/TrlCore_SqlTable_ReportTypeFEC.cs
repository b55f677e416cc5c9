/*
 * Defines the table of report-type codes and their descriptions, and seeds it with a fixed list of
 * codes. DefineSystemContents fills arraylistCreate with code/description pairs, and both Load and
 * UpgradeContents call it before they use the list. Load inserts every pair without checking, so
 * it suits an empty table. UpgradeContents inserts only the codes that FindReportbyCode cannot
 * find, inside one audit transaction that opens only if something is missing. Columns are lazily
 * created descriptors, and SetTableInfo supplies the table's name, id, view and application modes.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
[AutoUpdate][SqlTable]
public class TrlCore_SqlTable_ReportTypeFEC : TrlCore_SqlTable
	{
	/// <summary>
	/// Backing fields for the column descriptors; each stays null until its property getter first
	/// runs and builds it.
	/// </summary>
	protected ExtCore_DescInteger _ReportTypeFECId;
	protected ExtCore_DescString _ReportTypeCode;
	protected ExtCore_DescString _ReportTypeFEC;
	/// <summary>
	/// Re-exposes the base context under the TrlCore_Context type, so calls such as new
	/// ExtCore_ArrayList (context) get the typed object.
	/// </summary>
	public	new	TrlCore_Context		context							{  get { return base.context; } }
	/// <summary>
	/// Each column has a numeric id and a label string formed as "CL" plus the id padded to six
	/// digits, e.g. 17562 gives "CL017562"; the getters pass both to the base create methods.
	/// </summary>
	public	const	int		_ID_ReportTypeCode							= 17562;
	public	const	int		_ID_ReportTypeFEC							= 17563;
	public	const	int		_ID_ReportTypeFECId							= 17564;
	public	const	string	_CL_ReportTypeCode							= "CL017562";
	public	const	string	_CL_ReportTypeFEC							= "CL017563";
	public	const	string	_CL_ReportTypeFECId							= "CL017564";
	/// <summary>
	/// Null until DefineSystemContents runs, and replaced with a new list on every call to it.
	/// </summary>
	ExtCore_ArrayList	arraylistCreate;
	/// <summary>
	/// Static, so every instance of this table class shares one StaticData object.
	/// </summary>
	static readonly	ExtCore_SqlTableStaticData	_StaticData = new ExtCore_SqlTableStaticData();
	public	override 	ExtCore_SqlTableStaticData	StaticData	{ get { return _StaticData; } }
	[IdentityKey][ColumnDescriptor]
	public	ExtCore_DescInteger	ReportTypeFECId
		{
		get
			{
			// Lazy creation: the first read builds the identity descriptor, and later reads return
			// the same object.
			if (_ReportTypeFECId == null)
				_ReportTypeFECId = base.CreateDescInteger_Identity (_ID_ReportTypeFECId, _CL_ReportTypeFECId, "ReportTypeFECId");
			return _ReportTypeFECId;
			}
		}
	[ColumnDescriptor]
	public	ExtCore_DescString	ReportTypeCode
		{
		get
			{
			// Length 3 is enough for the longest codes in the seed list, such as "M10" or "Q2S".
			if (_ReportTypeCode == null)
				_ReportTypeCode = base.CreateDescString (_ID_ReportTypeCode, _CL_ReportTypeCode, "ReportTypeCode", 3);
			return _ReportTypeCode;
			}
		}
	[ColumnDescriptor]
	public	ExtCore_DescString	ReportTypeFEC
		{
		get
			{
			// Length 150 holds both the 40-character padded names and the longer Form 3L
			// descriptions.
			if (_ReportTypeFEC == null)
				_ReportTypeFEC = base.CreateDescString (_ID_ReportTypeFEC, _CL_ReportTypeFEC, "ReportTypeFEC", 150);
			return _ReportTypeFEC;
			}
		}
	public	TrlCore_SqlTable_ReportTypeFEC (TrlCore_Context context) : base (context)
		{
		}
	public	TrlCore_SqlTable_ReportTypeFEC (TrlCore_Context context, bool	flgSelect) : base (context, flgSelect)
		{
		}
	public	TrlCore_SqlTable_ReportTypeFEC (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
		{
		}
	public	TrlCore_SqlTable_ReportTypeFEC (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
		{
		}
	public	override	void		CreateDescriptors ()
		{
		}
	/// <summary>
	/// Builds the seed list fresh each time, so repeated calls do not pile up entries.
	/// </summary>
	public	void	DefineSystemContents ()
		{
		arraylistCreate	= new ExtCore_ArrayList (context);
		// The descriptions down to "48" are padded with trailing spaces to 40 characters, and
		// later ones are not; the strings are passed to the insert exactly as written.
		arraylistCreate.AddTuple ("12C", "Pre-Convention                          ");
		arraylistCreate.AddTuple ("12G", "Pre-General                             ");
		arraylistCreate.AddTuple ("12P", "Pre-Primary                             ");
		arraylistCreate.AddTuple ("12R", "Pre-Runoff                              ");
		arraylistCreate.AddTuple ("12S", "Pre-Special                             ");
		arraylistCreate.AddTuple ("30G", "Post-General                            ");
		arraylistCreate.AddTuple ("30R", "Post-Runoff                             ");
		arraylistCreate.AddTuple ("30S", "Post-Special                            ");
		arraylistCreate.AddTuple ("60D", "60 Day Post Convention of a Presidential");
		arraylistCreate.AddTuple ("M2", "February Monthly                        ");
		arraylistCreate.AddTuple ("M3", "March Monthly                           ");
		arraylistCreate.AddTuple ("M4", "April Monthly                           ");
		arraylistCreate.AddTuple ("M5", "May Monthly                             ");
		arraylistCreate.AddTuple ("M6", "June Monthly                            ");
		arraylistCreate.AddTuple ("M7", "July Monthly                            ");
		arraylistCreate.AddTuple ("M8", "August Monthly                          ");
		arraylistCreate.AddTuple ("M9", "September Monthly                       ");
		arraylistCreate.AddTuple ("M10", "October Monthly                         ");
		arraylistCreate.AddTuple ("M11", "November Monthly                        ");
		arraylistCreate.AddTuple ("M12", "December Monthly                        ");
		arraylistCreate.AddTuple ("MY", "Mid-year Report                         ");
		arraylistCreate.AddTuple ("Q1", "April Quarterly                         ");
		arraylistCreate.AddTuple ("Q2", "July Quarterly                          ");
		arraylistCreate.AddTuple ("Q3", "October Quarterly                       ");
		arraylistCreate.AddTuple ("MYE", "Year-end for Monthly Filers            ");
		arraylistCreate.AddTuple ("YE", "Year-end for Quarterly Filers           ");
		arraylistCreate.AddTuple ("TER", "Termination Report                      ");
		arraylistCreate.AddTuple ("24", "24-Hour Report                          ");
		arraylistCreate.AddTuple ("48", "48-Hour Report                          ");
		arraylistCreate.AddTuple ("F1", "Form 1 - Statement of Organization");
		arraylistCreate.AddTuple ("F2", "Form 2 - Statement of Candidacy");
		arraylistCreate.AddTuple ("Q2S", "Form 3L for QTR Filers (Q2) report {with coverage dates} and Semi-annual");
		arraylistCreate.AddTuple ("QSA", "Form 3L for QTR Filers Semi-Annual only {no Q2 & no coverage dates}");
		arraylistCreate.AddTuple ("QYS", "Form 3L for QTR Filers Year End (YE) report {with coverage dates} and Semi-Annual");
		arraylistCreate.AddTuple ("QYE", "Form 3L for QTR Filers Semi-Annual only {No YE & no coverage dates}");
		arraylistCreate.AddTuple ("QMS", "Form 3L for QTR Filers Mid-Year (MY) report {with coverage dates} and Semi-annual");
		arraylistCreate.AddTuple ("M7S", "Form 3L Monthly Filers July 20 (M7) Monthly report {with coverage dates} and Semi-Annual");
		arraylistCreate.AddTuple ("MSA", "Form 3L Monthly Filers Semi-Annual only {No M7 - no coverage dates }");
		arraylistCreate.AddTuple ("MYS", "Form 3L Monthly Filers Jan 31 Year End (MYE) report {with coverage dates} and Semi-annual");
		arraylistCreate.AddTuple ("MSY", "Form 3L Monthly Filers Semi-Annual only {No MYE & no coverage dates}");
		arraylistCreate.AddTuple ("F8", "Form 8 - Debt Settlement Plan");
		arraylistCreate.AddTuple ("F10", "Form 10 - 24 hr exp of Personal funds");
		// Code F11 appears twice with different descriptions, and Load inserts a row for each.
		arraylistCreate.AddTuple ("F11", "Form 11 - 24 hr opposition exp of Personal funds");
		arraylistCreate.AddTuple ("F11", "Form 11 - 24 hr suspension of increased limits");
		arraylistCreate.AddTuple ("F99", "Form 99 - Miscellaneous Text");

		}
	/// <summary>
	/// Returns true as soon as a row's ReportTypeCode.Text equals str exactly; returns false for an
	/// empty table or when no row matches.
	/// </summary>
	public	bool FindReportbyCode (string str)
		{
		int		x;

		// Loads all rows only if nothing is loaded yet, so a table already loaded by the caller is
		// searched as it stands.
		if	(dtable == null)
			SqlLoad(null, true);

		for (x = 0; x < dtable.Rows.Count; x++)
			{
			// GetData moves the descriptors to row x, so after the call they hold the matched row
			// or, when there is no match, the last row.
			GetData(x);
			if	(ReportTypeCode.Text == str)
				return true;
			}
		return false;
		}
	[AutoUpdate]
	protected override	(PropertyInfo[], FieldInfo[])	GetReflectionInfo	()
		{
		// Uses the runtime type, so the lists hold this class's public properties and its public
		// and non-public instance fields.
		return (GetType().GetProperties(), GetType().GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}
	public	override	void		Load							(ExtCore_SqlConn sqlconn)
		{
		// The list must be rebuilt first, because arraylistCreate is null on a fresh instance.
		DefineSystemContents();
		foreach (ExtCore_Tuple tuple in arraylistCreate)
			Load_Detail(sqlconn, tuple.String1, tuple.String2);
		}
	public	void		Load_Detail (ExtCore_SqlConn sqlconn, String strCode, String strName)
		{
		// Resets the row before setting the two columns; ReportTypeFECId is left for the identity
		// column.
		SqlInitialize();
		ReportTypeCode.Text = strCode;
		ReportTypeFEC.Text = strName;
		SqlInsert(sqlconn);
		}
	[AutoUpdate]
	public	override	void		RegisterTableReferences						()
		{
		}
	public	override	void		SetTableInfo ()
		{
		// The table name is "TB" plus the TableId padded to six digits.
		TableName			= "TB017561";
		TableId				= 17561;
		ViewName			= "viewFECReportType";
		DisplayName			= "FEC Report Type";
		SymbolicName		= "FECReportType";
		TriggersSupplied	= true;

		ApplicationModes.AddIfNeeded (43957);
		ApplicationModes.AddIfNeeded (44182);

		SqlInitialize();
		}
	/// <summary>
	/// Adds only the seed codes that are missing, so it can be run on a table that already holds
	/// some or all of them.
	/// </summary>
	public	override	void		UpgradeContents						()
		{
		bool						bTransaction;
		TrlCore_SqlTable_ReportTypeFEC		table, tableInsert;
		ExtCore_SqlConn				conn;

		conn	= null;
		bTransaction	= false;

		DefineSystemContents();

		// Two separate instances: table is only searched, and tableInsert only writes, so
		// inserting never moves the row that table is reading.
		table							= new TrlCore_SqlTable_ReportTypeFEC (context,	true);
		tableInsert						= new TrlCore_SqlTable_ReportTypeFEC (context,	true);
		// The snapshot is loaded once and never reloaded, so rows inserted in the loop are not
		// visible to later FindReportbyCode calls.
		table.SqlLoad (conn, true);
		foreach (ExtCore_Tuple tuple in arraylistCreate)
			{
			if	(!table.FindReportbyCode (tuple.String1))
				{
				// The audit transaction opens on the first missing code; if every code exists, no
				// transaction is started.
				if	(!bTransaction)
					{
					// BeginAuditTran fills conn by reference, and the inserts below use that
					// connection.
					tableInsert.BeginAuditTran(ref conn, 17561, 0, "Insert new FEC Report Types");
					bTransaction	= true;
					}
				tableInsert.SqlInitialize();
				tableInsert.ReportTypeCode.Text	= tuple.String1;
				tableInsert.ReportTypeFEC.Text	= tuple.String2;
				tableInsert.SqlInsert(conn);
				}
			}
		// Commits only when a transaction was opened, and is reached only if every insert returned
		// normally.
		if	(bTransaction)
			tableInsert.CommitAuditTran(ref conn);
		}
	}
}
