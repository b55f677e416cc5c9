#region "Initializations"
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

// Define the TrlDeskNet namespace
namespace TrlDeskNet
{
	/// <summary>
	/// Window process that creates a new attribute or attribute folder under ParentAttributeID,
	/// refusing a name already used in that folder.
	/// </summary>
	public class TrlDesk_Compact_VoterAttributeCreate : TrlDesk_Panel_Process
	{
#endregion

#region "Properties"
		public ExtDesk_CheckBox ctlAllowAdditional;
		public ExtDesk_CheckBox ctlIsFolder;
		public ExtDesk_Label ctlNote;
		public ExtDesk_RichTextBox ctlMessage;

		private ExtDesk_TextBox ctlNodeName;

		/// <summary>
		/// Parent folder id; the caller must set it before the controls are prepared, because the
		/// note label reads it.
		/// </summary>
		public int ParentAttributeID = 0;
		/// <summary>
		/// The caller must assign this table; it is used without a null check, and after OK it
		/// holds the new row for the caller.
		/// </summary>
		public TrlCore_SqlTable_VoterAttribute sqlvoterattribute;
#endregion

#region "Construction/Initialization"
		public TrlDesk_Compact_VoterAttributeCreate(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId = 51882;
			WindowPreferenceVersion = 1;

			// No need to show the audit option
			AutoAccept = true;
			AutoCancel = true;
		}
#endregion

		
		// Provides an action to be performed on an OK from this process
		public override DialogResult ActionProcess(
							object sender, // Object triggering the event
							EventArgs evArgs) // Event argument
		{
			// Only trailing blanks are trimmed, so "A " and "A" count as the same name but " A"
			// does not.
			string FldrCheck = ctlNodeName.Text.TrimEnd();

			if (FldrCheck == "")
			{
				ExtDesk_Util.DisplayError("Please enter name");
				return DialogResult.Abort;
			}

			// Duplicate check limited to siblings under the same parent; the same name may exist
			// in other folders.
			sqlvoterattribute.AltWhere(sqlvoterattribute.AttributeParentId, "=", ParentAttributeID);
			sqlvoterattribute.AltWhereAnd(sqlvoterattribute.descstrName, "=", FldrCheck);
			if (sqlvoterattribute.IfFound(null, sqlvoterattribute.strWhere, sqlvoterattribute.sqlparmlistWhere))
			{
				MessageBox.Show("A folder or item named \"" + FldrCheck + "\" already exists within the \"" +
								TrlCore_SqlTable_VoterAttribute.GetFullName_Static(context, ParentAttributeID) + "\" folder.  Please choose another name.");
				return DialogResult.Abort;
			}

			ExtCore_SqlConn ConnNew = null;

			sqlvoterattribute.BeginAuditTran(ref ConnNew, 0, 0, "Create new attribute:" + ctlNodeName.Text);
			sqlvoterattribute.SqlInitialize();

			sqlvoterattribute.AttributeParentId.Data = ParentAttributeID;
			sqlvoterattribute.AttributeName.Text = FldrCheck;
			// The folder check box exists only when the table selected the IsFolder column.
			if (ctlIsFolder != null)
			{
				if (ctlIsFolder.Checked)
					sqlvoterattribute.IsFolder.Data = true;
			}

			sqlvoterattribute.SqlInsert(ConnNew);
			sqlvoterattribute.CommitAuditTran(ref ConnNew, 0, 0, null);

			// The new row is kept in the table so the calling process can read it after the dialog
			// closes.
			sqlvoterattribute.CreateDataRow();

			// Do not freeresources yet as this process' results are still needed
			//  by the calling process.
			return DialogResult.OK;
		}

		// Prepares the controls to be used by this window process
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Controls
			ExtDesk_GroupPanel groupPanel;

			Text = "Create New Attribute";
			groupPanel = layout.OpenGroupPanel("New Attribute", ExtDesk_Icon.user_add24, 450, 210);
			layout.y += 5;
			ctlNote = layout.CreateLabel("The new attribute will be created in the \"" +
								TrlCore_SqlTable_VoterAttribute.GetFullName_Static(context, ParentAttributeID)
								+ "\" folder.", groupPanel.Width - 75);
			ctlNote.Height = 35;
			layout.NewLine();
			layout.y += 18;
			layout.CreateLabel("Name:", 65);
			ctlNodeName = layout.CreateTextBox(null, groupPanel.Width - 150, 255);
			layout.NewLine();
			layout.y += 5;
			// The folder option is offered only when the caller selected the IsFolder column.
			if (sqlvoterattribute.IsFolder.Selected)
				ctlIsFolder = layout.CreateCheckBox("This attribute is a folder.", groupPanel.Width - 75);
			layout.NewLine();
			ctlMessage = layout.CreateRichTextBox(groupPanel.Width - 75, 80, true);
			layout.CloseGroupPanel();
			groupPanel.HeaderOnly = true;
			ctlMessage.ReadOnly = true;
			// The message box is laid out but stays hidden and read-only.
			ctlMessage.Visible = false;
		}
	}
}
