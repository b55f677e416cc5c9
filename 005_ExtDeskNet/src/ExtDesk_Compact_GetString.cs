/*
 * Shows a compact panel with one text box labelled as a file path, registered under the GetString
 * window id, and accepts whatever is typed.
 */
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_GetString : ExtDesk_Panel_Info
	{
		public ExtDesk_TextBox ctlStringName;

		public ExtDesk_Compact_GetString(ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = (int)ExtCore_Enum_Window.GetString;
			WindowPreferenceVersion = 1;
			AutoAccept = true;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			ctlStringName = layout.CreateTextBox("File Path:", 55, 260, 10000);
		}

		protected override DialogResult Validate(object sender, System.EventArgs evArgs)
		{
			// Every input passes, an empty box included, since no field is read.
			return (DialogResult.OK);
		}
	}
}
