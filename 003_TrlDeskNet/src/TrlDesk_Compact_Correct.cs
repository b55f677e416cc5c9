/*
 * Calls Correct on a database passed in by the TrlDesk_Panel_ProcessAllDatabases base; validation
 * always returns OK and the top section is left empty, so the panel asks for no input before it
 * runs.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Correct : TrlDesk_Panel_ProcessAllDatabases
	{
		public TrlDesk_Compact_Correct(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51903;
			WindowPreferenceVersion = 1;
		}

		protected override void ActionProcess_Detail(ExtCore_SqlDatabase sqldatabase)
		{
			sqldatabase.Correct();
		}

		public override DialogResult ActionProcess_Validate()
		{
			return DialogResult.OK;
		}

		protected override void PrepareControls_Title()
		{
			Text = "Correct Database Data";
		}

		protected override void PrepareControls_TopSection(
		  ExtDesk_Panel panel,
		  ExtDesk_Layout layout)
		{
		}
	}
}
