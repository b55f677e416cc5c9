// Ext.ExtCore/ExtCore/ExtCore_CancelException.cs

//<use path="ExtCore_Exception.cs" />

using System;

namespace ExtCore
{
/// <summary>
/// Exception that keeps the context passed in, in addition to the message handed to the base
/// exception.
/// </summary>
public class ExtCore_CancelException : System.Exception
{
	public ExtCore_Context context;

	public ExtCore_CancelException(
		ExtCore_Context context,
		string strError
	) : base(strError)
	{
		this.context = context;
	}


}
}
