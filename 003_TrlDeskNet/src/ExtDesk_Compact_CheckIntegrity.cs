/*
 * Runs an integrity check on a database passed in by the TrlDesk_Panel_ProcessAllDatabases base,
 * puts the resulting message in the ErrorMessage field of the metadatabase record and calls
 * SetData on it; validation always returns OK and the top section adds no controls.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class ExtDesk_Compact_CheckIntegrity : TrlDesk_Panel_ProcessAllDatabases
	{
		public ExtDesk_Compact_CheckIntegrity(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51901;
			WindowPreferenceVersion = 1;
		}

		protected override void ActionProcess_Detail(ExtCore_SqlDatabase sqldatabase)
		{
			int rc = sqldatabase.CheckIntegrity(out string strMessage);

			sqlmetadatabase.ErrorMessage.Text = strMessage;
			sqlmetadatabase.SetData();
		}

		public override DialogResult ActionProcess_Validate()
		{
			return DialogResult.OK;
		}

		protected override void PrepareControls_Title()
		{
			Text = "Check Database Integrity";
		}

		protected override void PrepareControls_TopSection(
		  ExtDesk_Panel panel,
		  ExtDesk_Layout layout)
		{
		}
	}
}
