/*
 * Hosts a resizable tool-window panel that shows the email recipient grid and checks the recipient
 * list when the user confirms. PrepareControls hands the shared recipient table, the default
 * recipient type and both voter ids to the grid before calling Prepare, so the grid and this panel
 * work on the same rows. ActionProcess then requires at least one 'To' address, asks before
 * dropping rows that have no To, Cc or Bcc flag, removes those rows, and caps what remains at 256.
 */
using System;
using System.Windows.Forms;


using ExtCore;
using ExtDeskNet;

using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_Email_Recipient : TrlDesk_Panel_Process
{
public int DefaultRecipientType;
public Int32 SubjectVoterId;
public Int32 ParticipantVoterId;

public TrlDesk_DataGridUnit_EmailRecipient GridRecipient;
public TrlCore_SqlTable_EmailRecipient sqlemailrecipient;

//===============================

	public TrlDesk_Compact_Email_Recipient(TrlCore_Context context, Control controlOwner): base (context, controlOwner)
	{
		WindowId = 51659;
		WindowPreferenceVersion = 1;
	}

//===========================================================================================================

	public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
	{
		// The 'To' check runs before any row is removed, so a list with no 'To' row aborts without
		// the table being changed.
		if(sqlemailrecipient.GetCount_To() < 1)
		{
			ExtDesk_Util.DisplayError("At least one email address must be specified as to 'To' address.");
			return DialogResult.Abort;
		}

		Int32 num = sqlemailrecipient.GetCount_Unchecked();
		// No prompt appears when every row already has a flag; declining the prompt aborts with
		// the table unchanged.
		if(num != 0)
		{
			DialogResult result =
				ExtDesk_MessageBox.VerifyIntent(this,
					num.ToString() +
						" recipient records have neither 'To' nor 'Cc' nor 'Bcc' specified.  These records will be removed from the recipient list.  Do you wish to proceed?");
			if(result != DialogResult.OK)
				return DialogResult.Abort;
		}

		Int32 i;
		// The loop walks backwards so that removing the current row does not shift the index of
		// rows still to be visited.
		for(i = sqlemailrecipient.dtable.Rows.Count-1;
				i >= 0;
				i--)
		{
			sqlemailrecipient.GetData(i);
			if(sqlemailrecipient.SendTo.Data ||
				 sqlemailrecipient.SendCc.Data ||
				 sqlemailrecipient.SendBcc.Data)
				continue;
			sqlemailrecipient.RemoveCurrentDataRow();
		}

		// The cap is applied after the unflagged rows are gone, so 300 rows with 50 unflagged
		// leave 250 and pass.
		if(sqlemailrecipient.dtable.Rows.Count > 256)
		{
			ExtDesk_Util.DisplayError("A maximum of 256 recipients per email is allowed is allowed with the individual-email facility.  Rather, you should be using the mass-email facility for this purpose.");
			return DialogResult.Abort;
		}

		return DialogResult.OK;
	}

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
	{
		Text = "Email Recipients";
		SupportsResizing = true;
		ToolWindow = true;

		// The grid's fields are set before Prepare so that it builds against this panel's
		// recipient table and settings.
		GridRecipient = new TrlDesk_DataGridUnit_EmailRecipient(context);
		GridRecipient.sqlemailrecipient = this.sqlemailrecipient;
		GridRecipient.DefaultRecipientType = this.DefaultRecipientType;
		GridRecipient.SubjectVoterId = this.SubjectVoterId;
		GridRecipient.ParticipantVoterId = this.ParticipantVoterId;

		GridRecipient.Prepare();

		layout.OpenColumn();
		{
			layout.PlaceControl(GridRecipient);
			GridRecipient.AnchorAllSides();
		}
		layout.CloseColumn();
	}

	public override void VerifyParameters()
	{
	}
}
}
