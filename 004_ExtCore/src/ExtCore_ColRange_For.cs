// Ext/ExtCore/ColRange_For.cs

//<use path="ColRange.cs" />


namespace ExtCore
{
public class ExtCore_ColRange_For : ExtCore_ColRange
{
	public new ExtCore_Context context { get { return base.context; } }

	public ExtCore_ColRange_For
	(
		ExtCore_Context context,
		int intColBase,
		int intWidth
	) : base(context)
	{
		// A 1-based start column plus a count. For example, (3, 5) covers columns 3 to 7.
		this.SetUsingCol_Width(intColBase, intWidth);

		return;
	}

}
}
