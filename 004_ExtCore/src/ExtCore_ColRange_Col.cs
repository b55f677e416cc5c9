// Ext/ExtCore/ColRange_Col.cs

//<use path="ColRange.cs" />


namespace ExtCore
{
public class ExtCore_ColRange_Col : ExtCore_ColRange
{
	/// <summary>
	/// Hides the base field with a property that returns the same stored context.
	/// </summary>
	public new ExtCore_Context context { get { return base.context; } }

	public ExtCore_ColRange_Col
	(
		ExtCore_Context context,
		int intColBase,
		int intColLimit
	) : base(context)
	{
		// Both arguments are 1-based columns, and the limit is inclusive.
		this.SetUsingCol_Limit(intColBase, intColLimit);

		return;
	}

}
}
