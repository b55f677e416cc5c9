/*
 * Defines the response-type table and seeds it with fixed rows whose ids are chosen explicitly.
 * Load turns identity insert on so that ids 0 to 3 can be written, then turns it off in a finally
 * block. GetDescription labels a row with its text and record id.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
[AutoUpdate][SqlTable]
public class TrlCore_SqlTable_ResponseType : TrlCore_SqlTable
	{
	/// <summary>
	/// Backing fields, null until the matching getter first creates the descriptor.
	/// </summary>
	protected ExtCore_DescInteger _ResponseTypeId;
	protected ExtCore_DescString _ResponseTypeDescription;
	public	new	TrlCore_Context		context							{  get { return base.context; } }
	public	const	int		_ID_ResponseTypeDescription					= 45317;
	public	const	int		_ID_ResponseTypeId							= 45318;
	/// <summary>
	/// Labels are "CL" plus the six-digit id, e.g. 45318 gives "CL045318".
	/// </summary>
	public	const	string	_CL_ResponseTypeDescription					= "CL045317";
	public	const	string	_CL_ResponseTypeId							= "CL045318";
	static readonly	ExtCore_SqlTableStaticData	_StaticData = new ExtCore_SqlTableStaticData();
	public	override 	ExtCore_SqlTableStaticData	StaticData	{ get { return _StaticData; } }
	[IdentityKey][ColumnDescriptor]
	public	ExtCore_DescInteger	ResponseTypeId
		{
		get
			{
			if (_ResponseTypeId == null)
				_ResponseTypeId = base.CreateDescInteger_Identity (_ID_ResponseTypeId, _CL_ResponseTypeId, "ResponseTypeId");
			return _ResponseTypeId;
			}
		}
	[ColumnDescriptor]
	public	ExtCore_DescString	ResponseTypeDescription
		{
		get
			{
			if (_ResponseTypeDescription == null)
				_ResponseTypeDescription = base.CreateDescString (_ID_ResponseTypeDescription, _CL_ResponseTypeDescription, "ResponseTypeDescription", 255, true);
			return _ResponseTypeDescription;
			}
		}
	public	TrlCore_SqlTable_ResponseType (TrlCore_Context context) : base (context)
		{
		}
	public	TrlCore_SqlTable_ResponseType (TrlCore_Context context, bool	flgSelect) : base (context, flgSelect)
		{
		}
	public	TrlCore_SqlTable_ResponseType (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
		{
		}
	public	TrlCore_SqlTable_ResponseType (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
		{
		}
	public	override	void		CreateDescriptors ()
		{
		}
	public	override	void		CreateTableExtension				()
		{
		// Guarded by a null check on _TableExtension; the extension is obtained from the global
		// TableExtensions factory.
		if	(_TableExtension == null)
			context.@global.TableExtensions.GetInstance_ResponseType (this);
		}
	public	override	string		GetDescription						()
		{
		// For the row with description "Yes" and RecordID 1, the result is "Yes [1]".
		return ResponseTypeDescription.Text + " [" + RecordID.ToString() + "]";
		}
	[AutoUpdate]
	protected override	(PropertyInfo[], FieldInfo[])	GetReflectionInfo	()
		{
		return (GetType().GetProperties(), GetType().GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}
	public	override	void		Load							(ExtCore_SqlConn sqlconn)
		{
		// Identity insert must be on before any insert, because Load_Detail writes explicit
		// ResponseTypeId values.
		SetIdentityInsert(sqlconn, true);
		try
			{
			Load_Detail(sqlconn,  0, "<none>");
			Load_Detail(sqlconn,  1, "Yes");
			Load_Detail(sqlconn,  2, "No");
			Load_Detail(sqlconn,  3, "Maybe");
			}
		finally
			{
			// Runs even when an insert throws, so the connection is not left with identity insert
			// on.
			SetIdentityInsert(sqlconn, false);
			}
		}
	public	void		Load_Detail (ExtCore_SqlConn sqlconn, int intTypeId, String strDescription)
		{
		SqlInitialize();
		// Sets the identity column directly, which only works while identity insert is on, as it
		// is in Load.
		ResponseTypeId.Data							=  intTypeId;
		ResponseTypeDescription.Text				=  strDescription;
		SqlInsert (sqlconn);
		}
	[AutoUpdate]
	public	override	void		RegisterTableReferences						()
		{
		}
	public	override	void		SetTableInfo ()
		{
		TableName			= "TB045316";
		TableId				= 45316;
		ViewName			= "viewResponseType";
		DisplayName			= "Response Type";
		SymbolicName		= "ResponseType";
		TriggersSupplied	= true;

		SqlInitialize();
		}
	}
}
