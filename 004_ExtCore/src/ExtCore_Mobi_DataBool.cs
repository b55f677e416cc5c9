/*
 * Wraps one bool in Data; the hiding context property reads the base field.
 */
namespace ExtCore
{
	public class ExtCore_Mobi_DataBool : ExtCore_Mobi_DataObj
	{
		public bool Data;

		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		public ExtCore_Mobi_DataBool
		(
			ExtCore_Context context) : base(context)
		{
		}

	}
}
