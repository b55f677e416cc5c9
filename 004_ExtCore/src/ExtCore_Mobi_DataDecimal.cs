/*
 * Wraps one decimal in Data; the hiding context property reads the base field.
 */
namespace ExtCore
{
	public class ExtCore_Mobi_DataDecimal : ExtCore_Mobi_DataObj
	{
		public decimal Data;

		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		public ExtCore_Mobi_DataDecimal
		(
			ExtCore_Context context) : base(context)
		{
		}

	}
}
