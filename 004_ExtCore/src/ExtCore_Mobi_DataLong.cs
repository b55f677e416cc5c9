/*
 * Wraps one long in Data; the hiding context property reads the base field.
 */
namespace ExtCore
{
	public class ExtCore_Mobi_DataLong : ExtCore_Mobi_DataObj
	{
		public long Data;

		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		public ExtCore_Mobi_DataLong
		(
			ExtCore_Context context) : base(context)
		{
		}

	}
}
