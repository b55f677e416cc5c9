#region "Initializations"
// CLASS
//		TrlDesk_Compact_Update_DateRange
// DESCRIPTION
//		Implements a window proces for viewing or updating date range values

using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

// Define the TrlDeskNet namespace
namespace TrlDeskNet
{
	/// <summary>
	/// Window process that shows the committee's special-use begin and end dates and writes them
	/// back only when either date was changed.
	/// </summary>
	public class TrlDesk_Compact_Update_DateRange : TrlDesk_Panel_Process
	{
#endregion

#region "Properties"

		// Controls
		private ExtDesk_DateTimePicker ctlDateEnd;
		private ExtDesk_DateTimePicker ctlDateStart;

		private TrlCore_SqlTable_Committee sqlcommittee;

		string ElectionWord = "Election";

#endregion

#region "Construction/Initialization"
		public TrlDesk_Compact_Update_DateRange(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			// Window id and preference version identify this window's stored preferences.
			WindowId = 51878;
			WindowPreferenceVersion = 1;

			// Falls back to "Election" only if the context supplies nothing, since the field is
			// overwritten here.
			ElectionWord = context.global.GetElectionLabel();

			sqlcommittee = new TrlCore_SqlTable_Committee(context);

			// Only these three columns are selected, so the later update touches just the two
			// dates keyed by committee id.
			sqlcommittee.SelectColumn(sqlcommittee.Date_Special_End);
			sqlcommittee.SelectColumn(sqlcommittee.Date_Special_Start);
			sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);

			// Loads the row for the committee currently logged on.
			sqlcommittee.SqlRead(null, context.global.sqlcommitteeLogon.CommitteeId.Data);
		}
#endregion

#region "Window Actions"

		// Provides action to be performed on OK button from this process
		public override DialogResult ActionProcess(
			object sender,	// object triggering the event
			EventArgs evArgs) // event argumentstr
		{
			bool Prompt = false;

			// Binding must run before the comparison so the controls and the committee row hold
			// the edited values.
			BindUpdate();

			// Checkpoint_Value is the value captured in PrepareControls; no difference on either
			// date means no write and no audit entry.
			if (ctlDateStart.Checkpoint_Value != ctlDateStart.Value)
				Prompt = true;

			if (ctlDateEnd.Checkpoint_Value != ctlDateEnd.Value)
				Prompt = true;

			if (Prompt)
			{
				ExtCore_SqlConn sqlconn = null;

				// The update runs inside an audited transaction labelled with the change
				// description.
				sqlcommittee.BeginAuditTran(ref sqlconn, 0, 0, "Change Date Range Values");
				sqlcommittee.SqlUpdate(sqlconn, sqlcommittee.CommitteeId.Data);
				sqlcommittee.CommitAuditTran(ref sqlconn);

				// Copies the saved dates into the logged-on committee held in the global context
				// so the rest of the session sees them without a re-read.
				context.global.sqlcommitteeLogon.Date_Special_Start.Data = sqlcommittee.Date_Special_Start.Data;
				context.global.sqlcommitteeLogon.Date_Special_End.Data = sqlcommittee.Date_Special_End.Data;
			}

			// Return result for the modal dialog
			return DialogResult.OK;
		}


#endregion

		// Prepares the controls to be used by the window process
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			base.Text = "Date Range View/Update";
			layout.OpenColumn();
			ExtDesk_GroupPanel panel2 = layout.OpenGroupPanel("Date Range", ExtDesk_Icon.properties24, 390, 110);
			layout.y += 5;

			layout.OpenGroup("Date Range for special use");

			layout.y += 5;
			ctlDateStart = layout.CreateDateTimePicker("Begin Date", 100, this.sqlcommittee.Date_Special_Start);
			// Records the loaded value so ActionProcess can tell whether the user changed it.
			ctlDateStart.Checkpoint();
			ctlDateEnd = layout.CreateDateTimePicker("End Date", 100, this.sqlcommittee.Date_Special_End);
			ctlDateEnd.Checkpoint();

			layout.CloseGroup();

			layout.CloseGroupPanel();

			// Specify only header is visible
			panel2.HeaderOnly = true;


			// Keeps the group panel stretching with the window on every side except the top.
			panel2.AnchorAllButTop();

			layout.CloseColumn();

			// Bind the display area items
			layout.BindDisplay();
		}

		public override void VerifyParameters()
		{
		}
	}
}
