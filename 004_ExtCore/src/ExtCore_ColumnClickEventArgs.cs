// Ext.ExtCore/ExtCore/ColumnClickEventArgs.cs

//<details path="$/ext_src/platform/win/Ext.ExtCore/ExtCore/ColumnClickEventArgs.cs" />

using System;

namespace ExtCore
{
/// <summary>
/// Abstract event arguments whose clicked column number is supplied by the subclass.
/// </summary>
public abstract class ExtCore_ColumnClickEventArgs : System.EventArgs
{
	public ExtCore_Context context;

	public ExtCore_ColumnClickEventArgs(
		ExtCore_Context context
	)
	{
		this.context = context;
	}
	/// <summary>
	/// Read-only, and returns whatever the subclass's Access_Column returns.
	/// </summary>
	public int Column
	{
		get
		{
			return this.Access_Column();
		}
	}

	public abstract int Access_Column();
}
}
