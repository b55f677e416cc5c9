using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_FavoriteSearchProperties: ExtDesk_Panel_Card
	{
		public ExtDesk_CheckBox			ctlPrivate;
		public ExtDesk_CheckBox			ctlProtect;


	//
	// This class makes it more convenient to access the base class' data
	// objects that have been cast to the derived type.
	//
		public ExtCore.ExtCore_SqlTable_FavoriteSearch	sqlfavoritesearch	{get; set;}


		public ExtDesk_Compact_FavoriteSearchProperties (ExtCore.ExtCore_Context context, Control controlOwner): base(context, controlOwner)
		{
		//
		// This window launches itself. 70300
		//
			WindowId					= (int)ExtCore_Enum_Window.FavoriteSearchProperties;
			WindowPreferenceVersion		= 1;

		//
		// ExtDesk_Panel_Card properties needed.
		//
			AutoAccept					= true;
			ShowSaveButton				= false;

		//
		// Establish data.
		//
			sqlfavoritesearch			= new ExtCore.ExtCore_SqlTable_FavoriteSearch (context, context.global.sqldatabasePrimary);
			sqltable					= sqlfavoritesearch;
		}

		protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text						= "Properties" + " -- " + sqlfavoritesearch.Name.Text;

			layout.OpenColumn();
			ExtDesk_GroupPanel				grouppanel1;

			grouppanel1						= layout.OpenGroupPanel ("Visibility", ExtDesk_Icon.user24a, 200, 60);

			layout.y						= layout.y + 5;
			ctlPrivate						= layout.CreateCheckBox ("Private", 100, sqlfavoritesearch.ScopePrivate);

			layout.CloseGroupPanel();
			grouppanel1.HeaderOnly			= true;

			ExtDesk_GroupPanel				grouppanel2;

			grouppanel2						= layout.OpenGroupPanel ("Update Protection Status", ExtDesk_Icon.lock24, 200, 60);

			layout.y						= layout.y + 5;
			ctlProtect						= layout.CreateCheckBox ("Protected", 100, sqlfavoritesearch.UpdateProtect);

			layout.CloseGroupPanel();
			grouppanel2.HeaderOnly			= true;

			layout.CloseColumn();

			return;
		}
	}
}
