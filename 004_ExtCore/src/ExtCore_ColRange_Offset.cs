// Ext/ExtCore/ColRange_Offset.cs

//<use path="ColRange.cs" />

using System;

namespace ExtCore
{
/// <history>
///		2015/03/26, BP, Version 2015.85.
///			Cut various methods from ExtCore_ColRange
///			and moved them to the new _Col and
///			_For ColRange classes.
/// </history>
public class ExtCore_ColRange_Offset : ExtCore_ColRange
{
	public new ExtCore_Context context { get { return base.context; } }

	/// <summary>
	/// Range given by 0-based base and limit offsets, which are stored as they are.
	/// </summary>
	public ExtCore_ColRange_Offset
	(
		ExtCore_Context context,
		int intOffsetBase,
		int intOffsetLimit
	) : base(context)
	{
		this.SetUsingOffset_Limit(intOffsetBase, intOffsetLimit);
		return;
	}

}
}
