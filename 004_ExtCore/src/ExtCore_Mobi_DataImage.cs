/*
 * Wraps a byte array in Data; the hiding context property reads the base field.
 */
namespace ExtCore
{
	public class ExtCore_Mobi_DataImage : ExtCore_Mobi_DataObj
	{
		public byte[] Data;

		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		public ExtCore_Mobi_DataImage
		(
			ExtCore_Context context) : base(context)
		{
		}

	}
}
