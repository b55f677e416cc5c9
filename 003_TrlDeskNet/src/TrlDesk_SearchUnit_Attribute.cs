/*
 * Attribute search unit that exposes its context as the Trl context type and supplies the Trl
 * tree-grid unit for attribute searches.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Attribute : ExtDeskNet.ExtDesk_SearchUnit_Attribute
	{
		/// <summary>
		/// Hides the base property behind a cast, which throws if the stored context is of another
		/// type.
		/// </summary>
		public new TrlCore.TrlCore_Context context
		{
			get { return (TrlCore.TrlCore_Context)base.context; }
		}

		public TrlDesk_SearchUnit_Attribute(TrlCore.TrlCore_Context context, ExtCore.ExtCore_SqlTable sqltable)
			: base(context, sqltable)
		{
		}

		public override ExtDesk_TreeGridUnit_Attribute_Search GetAttributeSearch()
		{
			return new TrlDesk_TreeGridUnit_Attribute_Search(context);
		}
		

		
	}
}
