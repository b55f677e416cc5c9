/*
 * Dialog for choosing an event to apply to contributions. The list starts with "(clear)" as id 0
 * and "(refresh list)" as id -1, followed by the events that are accounting events and not hidden.
 * Picking the refresh entry clears and rebuilds the list. Validate only requires some selection,
 * so "(clear)" is accepted as a choice.
 */
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Contribution_EventChange : TrlDesk_Panel_Info
	{
		public ExtDesk_ComboBox ctlEvent;

		public TrlDesk_Compact_Contribution_EventChange(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51586;
			WindowPreferenceVersion = 1;
		}

		public void OnSelectedIndexChanged_Event(object sender, EventArgs evArgs)
		{
			// Refresh rebuilds through the parameterless PrepareControls_Event, which sets the
			// selection back to -1, so Validate then requires a new pick.
			if (ctlEvent.GetId() == -1)
			{
				ctlEvent.Items.Clear();
				PrepareControls_Event();
				MessageBox.Show("The list has been refreshed.");
			}
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Update Contribution - Event";
			ctlEvent = layout.CreateComboBox("Event", 135);
			PrepareControls_Event();
			ctlEvent.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Event);
		}

		public void PrepareControls_Event()
		{
			ctlEvent.Add("(clear)", 0);
			ctlEvent.Add("(refresh list)", -1);
			context.global.GetEvents();
			for (int i = 0; i < context.global.sqlevent.dtable.Rows.Count; i++)
			{
				context.global.sqlevent.GetData(i);

				// Both flags are cast to bool, so an event is added only when AccountingEvent is
				// true and Hide is false.
				if ((bool)context.global.sqlevent.AccountingEvent.Data == true)
					if ((bool)context.global.sqlevent.Hide.Data == false)
				{
					ctlEvent.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);
				}

			}

			ctlEvent.AutoSizeDropDownWidth();
			ctlEvent.SelectedIndex = -1;
		}

		/// <summary>
		/// This overload calls GetEvents(true) before rebuilding the list. It then selects the
		/// event held in sqlevent's current row, which is the row last loaded by GetData in the
		/// loop, but only if that row is an accounting event.
		/// </summary>
		public void PrepareControls_Event(Boolean flgValue)
		{
			ctlEvent.Items.Clear();

			context.global.GetEvents(true);
			PrepareControls_Event();

			if ((Boolean)context.global.sqlevent.AccountingEvent.Data == true)
				ctlEvent.SetIndex_Id((int)context.global.sqlevent.EventId.Data);
		}

		protected override DialogResult Validate(object sender, EventArgs evArgs)
		{
			if (ctlEvent.SelectedIndex == -1)
			{
				ExtDesk_Util.DisplayError(this, "Please select an event to assign to included contributions.  Alternative, please select 'clear' if you wish to remove the current event setting.");
				return DialogResult.Abort;
			}

			return DialogResult.OK;
		}

		public override void VerifyParameters()
		{
		}
	}
}
