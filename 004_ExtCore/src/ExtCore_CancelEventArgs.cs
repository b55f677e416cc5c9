// Ext.ExtCore/ExtCore/ExtCore_CancelEventArgs.cs

//<use path="ExtCore_EventArgs.cs" />

using System;

namespace ExtCore
{
/// <summary>
/// Abstract event arguments whose Cancel property is stored by the subclass through the two
/// Access_Cancel methods.
/// </summary>
public abstract class ExtCore_CancelEventArgs : System.EventArgs
{
	public ExtCore_Context context;

	public ExtCore_CancelEventArgs(
		ExtCore_Context context
	)
	{
		this.context = context;
	}

	public bool Cancel
	{
		get
		{
			return this.Access_Cancel();
		}
		set
		{
			this.Access_Cancel(value);
		}
	}

	/// <summary>
	/// The Cancel getter and setter both go through these methods, so a subclass decides where the
	/// flag is stored.
	/// </summary>
	public abstract bool Access_Cancel();
	public abstract void Access_Cancel(bool flgValue);

}
}
