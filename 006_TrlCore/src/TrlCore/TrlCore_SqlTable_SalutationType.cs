/*
 * Defines the salutation-type table, in which each row holds a prefix or suffix text, its kind as
 * an integer from TrlCore_Enum_SalutationType, and an enabled flag. Load seeds 24 rows, 14
 * prefixes and 10 suffixes, through Load_Detail, and leaves SalutationId unset. GetEnumStringName
 * turns a stored kind value back into the enum member's name. Several descriptors are given an
 * EntityName when they are built, and two of them also call RegisterLink.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
[AutoUpdate][SqlTable]
public class TrlCore_SqlTable_SalutationType : TrlCore_SqlTable
	{
	/// <summary>
	/// Backing fields, each null until the matching getter first builds and configures it.
	/// </summary>
	protected ExtCore_DescBool _Enabled;
	protected ExtCore_DescInteger _SalutationEnumType;
	protected ExtCore_DescInteger _SalutationId;
	protected ExtCore_DescString _Salutation;
	public	new	TrlCore_Context		context							{  get { return base.context; } }
	/// <summary>
	/// Labels are "CL" plus the six-digit id, e.g. 45723 gives "CL045723".
	/// </summary>
	public	const	int		_ID_Enabled									= 45723;
	public	const	int		_ID_Salutation								= 45719;
	public	const	int		_ID_SalutationEnumType						= 45722;
	public	const	int		_ID_SalutationId							= 45718;
	public	const	string	_CL_Enabled									= "CL045723";
	public	const	string	_CL_Salutation								= "CL045719";
	public	const	string	_CL_SalutationEnumType						= "CL045722";
	public	const	string	_CL_SalutationId							= "CL045718";
	static readonly	ExtCore_SqlTableStaticData	_StaticData = new ExtCore_SqlTableStaticData();
	public	override 	ExtCore_SqlTableStaticData	StaticData	{ get { return _StaticData; } }
	[ColumnDescriptor]
	public	ExtCore_DescBool	Enabled
		{
		get
			{
			if (_Enabled == null)
				_Enabled = base.CreateDescBool (_ID_Enabled, _CL_Enabled, "Enabled");
			return _Enabled;
			}
		}
	[ColumnDescriptor]
	public	ExtCore_DescInteger	SalutationEnumType
		{
		get
			{
			if (_SalutationEnumType == null)
				{
				// EntityName is set here, once, right after the descriptor is built, not on every
				// read.
				_SalutationEnumType = base.CreateDescInteger (_ID_SalutationEnumType, _CL_SalutationEnumType, "SalutationEnumType");
				_SalutationEnumType.EntityName	= "TitleEnumType";
				}
			return _SalutationEnumType;
			}
		}
	[IdentityKey][ColumnDescriptor]
	public	ExtCore_DescInteger	SalutationId
		{
		get
			{
			if (_SalutationId == null)
				{
				// Built once, then given its entity name and RegisterLink call; later reads return
				// the same configured object.
				_SalutationId = base.CreateDescInteger_Identity (_ID_SalutationId, _CL_SalutationId, "SalutationId");
				_SalutationId.EntityName 	= "TitleId";
				_SalutationId.RegisterLink();
				}
			return _SalutationId;
			}
		}
	[ColumnDescriptor]
	public	ExtCore_DescString	Salutation
		{
		get
			{
			if (_Salutation == null)
				{
				// Salutation text is limited to 50 characters.
				_Salutation = base.CreateDescString (_ID_Salutation, _CL_Salutation, "Salutation", 50);
				_Salutation.EntityName		= "Title";
				_Salutation.RegisterLink();
				}
			return _Salutation;
			}
		}
	public	TrlCore_SqlTable_SalutationType (TrlCore_Context context) : base (context)
		{
		}
	public	TrlCore_SqlTable_SalutationType (TrlCore_Context context, bool	flgSelect) : base (context, flgSelect)
		{
		}
	public	TrlCore_SqlTable_SalutationType (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
		{
		}
	public	TrlCore_SqlTable_SalutationType (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
		{
		}
	public	override	void		CreateDescriptors ()
		{
		}
	public	override	void		CreateTableExtension				()
		{
		// Only requests an extension instance from the global factory while _TableExtension is
		// still null.
		if	(_TableExtension == null)
			context.@global.TableExtensions.GetInstance_SalutationType (this);
		}
	/// <summary>
	/// Maps a stored SalutationEnumType value to its enum name, e.g. (int)Prefix gives "Prefix";
	/// any value other than Prefix or Suffix throws an ExtCore_Exception.
	/// </summary>
	public	string		GetEnumStringName (int intWork)
		{
		String	strReturn;

		// The empty default is never returned, because the default case throws.
		strReturn	= "";
		switch(intWork)
			{
			case (int) TrlCore_Enum_SalutationType.Prefix:
				strReturn = TrlCore_Enum_SalutationType.Prefix.ToString();
				break;
			case (int) TrlCore_Enum_SalutationType.Suffix:
				strReturn = TrlCore_Enum_SalutationType.Suffix.ToString();
				break;
			default:
				throw new ExtCore_Exception (null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_SalutationType.CS", "GetEnumStringName", 127);
			}
		return strReturn;
		}
	[AutoUpdate]
	protected override	(PropertyInfo[], FieldInfo[])	GetReflectionInfo	()
		{
		return (GetType().GetProperties(), GetType().GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}
	/// <summary>
	/// Inserts every row without checking, so this suits an empty table; identity insert is not
	/// turned on, so SalutationId is not set by this code.
	/// </summary>
	public	override	void		Load							(ExtCore_SqlConn sqlconn)
		{
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Dr.", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Mr.", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Mrs.", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Ms.", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Miss", false);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Hon.", true);
		// "Gen." is listed twice, here and again below, both disabled, and each call inserts its
		// own row.
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Gen.", false);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Adm.", false);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Mon.", false);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Lt.", false);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Sen.", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "St.", false);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Gen.", false);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Prefix, "Prof.", true);
		// The suffix rows start here; Enabled is false only for "B.A." and "M.A.".
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "Jr", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "Sr", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "Ph.D.", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "M.D.", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "B.A.", false);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "M.A.", false);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "D.D.S.", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "II", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "III", true);
		Load_Detail(sqlconn,	TrlCore_Enum_SalutationType.Suffix, "IV", true);
		}
	/// <summary>
	/// Resets the row, then stores the enum as its integer value in SalutationEnumType and
	/// flgActive in Enabled before inserting.
	/// </summary>
	public	void		Load_Detail (ExtCore_SqlConn sqlconn, TrlCore_Enum_SalutationType	EnumSalutationType, String strName, bool flgActive)
		{
		SqlInitialize();
		Salutation.Text			= strName;
		SalutationEnumType.Data	= (int)EnumSalutationType;
		Enabled.Data				= flgActive;
		SqlInsert (sqlconn);
		}
	[AutoUpdate]
	public	override	void		RegisterTableReferences						()
		{
		}
	public	override	void		SetTableInfo ()
		{
		TableName			= "TB045720";
		TableId				= 45720;
		ViewName			= "viewVoterSalutationType";
		DisplayName			= "Salutation Type";
		SymbolicName		= "SalutationType";
		// Unlike the other tables here, this one also names an entity class.
		EntityClassName		= "ContactSalutationTypeEntity";
		TriggersSupplied	= true;

		SqlInitialize();
		}
	}
}
