using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_ResponseType : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_ResponseType(TrlCore_Context context,
	            TrlCore_SqlTable_ResponseType sqlresponsetype)
			: base(context, sqlresponsetype)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_ResponseType sqlresponsetype
		{
			get	{ return (TrlCore_SqlTable_ResponseType) sqltable; }
		}

		// ---------------------------------------------------------------
		public static void LoadComboBox_Static(
			TrlCore_Context context, ExtDesk_ComboBox combobox)
		{
			// Fixed values: 0 none, 1 yes, 2 no, 3 maybe. Stored data depends on these codes, so
			// they must not change.
			combobox.Add("<none>",0);
			combobox.Add("Yes",1);
			combobox.Add("No",2);
			combobox.Add("Maybe",3);
		}
	} // TrlDesk_SqlTableExtension_ResponseType
}// namespace
