/*
 * Defines an abstract item-check event argument whose Index, CurrentValue and NewValue properties
 * forward to abstract Access_ methods. Each subclass decides where the values come from and where
 * an assigned NewValue is written.
 */
using System;

namespace ExtCore
{
public abstract class ExtCore_ItemCheckEventArgs : EventArgs
{
	public ExtCore_Context context;

	public int Index { get { return this.Access_Index(); } }

	public ExtCore_CheckState CurrentValue { get { return this.Access_CurrentValue(); } }

	public ExtCore_CheckState NewValue
	{
		get
		{
			return this.Access_NewValue();
		}
		set
		{
			this.Access_NewValue(value);
		}
	}

	public ExtCore_ItemCheckEventArgs(ExtCore_Context context)
	{
		this.context = context;
	}

	public abstract int                Access_Index        ();
	public abstract ExtCore_CheckState Access_CurrentValue ();
	public abstract ExtCore_CheckState Access_NewValue     ();
	public abstract void               Access_NewValue     (ExtCore_CheckState checkstate);
};
}
