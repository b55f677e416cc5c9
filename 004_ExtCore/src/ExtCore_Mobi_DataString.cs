/*
 * Wraps one string in Text rather than Data; context reads the base field.
 */
namespace ExtCore
{
	public class ExtCore_Mobi_DataString : ExtCore_Mobi_DataObj
	{
		public string Text;

		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		public ExtCore_Mobi_DataString
		(
			ExtCore_Context context) : base(context)
		{
		}

	}
}
