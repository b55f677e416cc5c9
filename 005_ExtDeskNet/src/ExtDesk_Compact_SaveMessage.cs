/*
 * Shows a fixed "Saving data..." label in a progress group and has no logic of its own; unlike the
 * save-data dialog, it runs no save routine.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_SaveMessage : ExtDesk_Panel_Form
	{
		private ExtDesk_Label ctlProgressLabel;

		public ExtDesk_Compact_SaveMessage( ExtCore_Context context, System.Windows.Forms.Control controlOwner ) : base(context,controlOwner)
			{
			WindowId = 51952;
			WindowPreferenceVersion = 1;
			}

		protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout )
			{
			layout.OpenSection();
			layout.OpenGroup( "Progress" );
			layout.NewLine();
			ctlProgressLabel = layout.CreateLabel( "Saving data...", 200 );
			layout.NewLine();
			layout.y -= 4;
			layout.CloseGroup();
			layout.CloseSection();
			}
		}
	}
