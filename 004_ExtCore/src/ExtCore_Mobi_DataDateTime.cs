/*
 * Wraps one DateTime in Data; the hiding context property only reads the base field.
 */
using System;
namespace ExtCore
{
	public class ExtCore_Mobi_DataDateTime : ExtCore_Mobi_DataObj
	{
		public DateTime Data;

		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}
	
		public ExtCore_Mobi_DataDateTime
		(
			ExtCore_Context context) : base(context)
		{
		}

	}
}
