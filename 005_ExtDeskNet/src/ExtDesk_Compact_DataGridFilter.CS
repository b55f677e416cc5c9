using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
/// <summary>
///		Edit filter for search.
/// </summary>
	public class ExtDesk_Compact_DataGridFilter: ExtDesk_Panel_Form
	{
	//
	// Data gathering panels.
	//
		public ExtDesk_DataGridUnit		datagridunit;
		public ExtDesk_SearchRoot		searchroot;

		public ExtDesk_Compact_DataGridFilter (ExtCore.ExtCore_Context context): base(context)
		{
		//
		// This window launches by itself as a modeless window. 70300
		//
			WindowId						= (int)ExtCore_Enum_Window.DataGridFilter;
			WindowPreferenceVersion			= 1;
		}

		public void OnClickApply (object sender, System.EventArgs evArgs)
		{
			string			where;

			where					= searchroot.GetSql();
			where					= ExtCore.ExtCore_DateRange.GetSql_ReplaceVariables (context, where);

			datagridunit.Filter (where);
		}

		public void OnClickApplyAndClose (object sender, System.EventArgs evArgs)
		{
			string			where;

			where					= searchroot.GetSql();
			where					= ExtCore.ExtCore_DateRange.GetSql_ReplaceVariables (context, where);

			datagridunit.Filter (where);
			ReturnToParentForm (DialogResult.OK);
		}

		protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text						= "Filter";
			SupportsResizing			= true;

			searchroot.Dock				= System.Windows.Forms.DockStyle.Fill;
			panel.Controls.Add (searchroot);

			CreateControlButton_Cancel ();
			CreateControlButton ("Apply and Close", 100, OnClickApplyAndClose);
			CreateControlButton ("Apply", OnClickApply);
		}

		public override void VerifyParameters ()
		{
			if (datagridunit == null)
			{
				ExtCore.ExtCore_Util.Abend_ParameterMissing (context, ExtCore.ExtCore_Debug.GetSourceLoc ("VerifyParameters","C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_DataGridFilter.CS",60), "datagridunit");
			}

			if (searchroot == null)
			{
				ExtCore.ExtCore_Util.Abend_ParameterMissing (context, ExtCore.ExtCore_Debug.GetSourceLoc ("VerifyParameters","C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_DataGridFilter.CS",62), "searchroot");
			}
		}
	}
}
