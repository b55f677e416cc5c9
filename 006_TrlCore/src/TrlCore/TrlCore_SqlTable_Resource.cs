/*
 * Defines a two-column table of resource descriptions keyed by an identity integer. Its
 * SetTableInfo marks the table as created manually and limits it to registered databases, naming
 * "License" as one of them. There is no Load override, so this class adds no seed rows.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
[AutoUpdate][SqlTable]
public class TrlCore_SqlTable_Resource : TrlCore_SqlTable
	{
	/// <summary>
	/// Backing fields, left null until the matching getter first builds the descriptor.
	/// </summary>
	protected ExtCore_DescInteger _ResourceId;
	protected ExtCore_DescString _Description;
	public	new	TrlCore_Context		context							{  get { return base.context; } }
	public	const	int		_ID_Description								= 43567;
	public	const	int		_ID_ResourceId								= 43566;
	/// <summary>
	/// Labels are "CL" plus the six-digit id, e.g. 43567 gives "CL043567".
	/// </summary>
	public	const	string	_CL_Description								= "CL043567";
	public	const	string	_CL_ResourceId								= "CL043566";
	static readonly	ExtCore_SqlTableStaticData	_StaticData = new ExtCore_SqlTableStaticData();
	public	override 	ExtCore_SqlTableStaticData	StaticData	{ get { return _StaticData; } }
	[IdentityKey][ColumnDescriptor]
	public	ExtCore_DescInteger	ResourceId
		{
		get
			{
			// Built on the first read and reused afterward.
			if (_ResourceId == null)
				_ResourceId = base.CreateDescInteger_Identity (_ID_ResourceId, _CL_ResourceId, "ResourceId");
			return _ResourceId;
			}
		}
	[ColumnDescriptor]
	public	ExtCore_DescString	Description
		{
		get
			{
			// Description holds at most 255 characters.
			if (_Description == null)
				_Description = base.CreateDescString (_ID_Description, _CL_Description, "Description", 255);
			return _Description;
			}
		}
	public	TrlCore_SqlTable_Resource (TrlCore_Context context) : base (context)
		{
		}
	public	TrlCore_SqlTable_Resource (TrlCore_Context context, bool	flgSelect) : base (context, flgSelect)
		{
		}
	public	TrlCore_SqlTable_Resource (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
		{
		}
	public	TrlCore_SqlTable_Resource (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
		{
		}
	public	override	void		CreateDescriptors ()
		{
		}
	public	override	void		DefineConstraints						()
		{
		}
	[AutoUpdate]
	protected override	(PropertyInfo[], FieldInfo[])	GetReflectionInfo	()
		{
		return (GetType().GetProperties(), GetType().GetFields (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}
	[AutoUpdate]
	public	override	void		RegisterTableReferences						()
		{
		}
	public	override	void		SetTableInfo ()
		{
		TableName			= "TB043568";
		TableId				= 43568;
		ViewName			= "viewResource";
		DisplayName			= "Resource";
		SymbolicName		= "Resource";
		TriggersSupplied	= true;
		// Both flags apply together with the database registered on the next line.
		CreateManually		= true;

		RegisteredDatabasesOnly	= true;
		RegisterDatabase("License");

		SqlInitialize();
		}
	}
}
