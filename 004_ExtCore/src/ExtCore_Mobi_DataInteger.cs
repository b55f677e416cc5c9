/*
 * Wraps one int in Data; the hiding context property reads the base field.
 */
namespace ExtCore
{
	public class ExtCore_Mobi_DataInteger : ExtCore_Mobi_DataObj
	{
		public int Data;

		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		public ExtCore_Mobi_DataInteger
		(
			ExtCore_Context context) : base(context)
		{
		}

	}
}
