/*
 * Extends List<T> with a context reference and a Pop that removes and returns the last element, so
 * Add and Pop together work as a stack.
 */
using System.Collections.Generic;

namespace ExtCore
{
public class ExtCore_List<T> : List<T>
{
	public ExtCore_Context context;

	public ExtCore_List(ExtCore_Context context)
	{
		this.context = context;
	}

	public T Pop()
	{
		// An empty list throws ExtCore_Exception rather than returning a default value.
		if (this.Count == 0) throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_List.CS", "Pop", 22);
		var intIndex = this.Count - 1;
		var value    = this[intIndex];
		this.RemoveAt(intIndex);
		return value;
	}
};

}
