/*
 * Keeps Text as a byte array rather than a string; the hiding context property reads the base
 * field.
 */
namespace ExtCore
{
	public class ExtCore_Mobi_DataStringEncrypted : ExtCore_Mobi_DataObj
	{
		public byte[] Text;

		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		public ExtCore_Mobi_DataStringEncrypted
		(
			ExtCore_Context context) : base(context)
		{
		}

	}
}
