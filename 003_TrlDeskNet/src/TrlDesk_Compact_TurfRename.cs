/*
 * Dialog that renames one turf chosen in a list box. PrepareControls shows the item's text as the
 * current name and prefills the new-name box with it. ActionProcess then checks the entry, rereads
 * the turf row by the item's ID and updates its Name inside an audit transaction. After the save
 * it pushes the new name back into the list item. Returning Abort keeps the dialog open for
 * correction, while OK ends it.
 */
using System;

using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_TurfRename : TrlDesk_Panel_Process
	{

		public ExtDeskNet.ExtDesk_TextBox ctlTurfNameCurrent { get; set; }
		public ExtDeskNet.ExtDesk_TextBox ctlTurfNameNew { get; set; }
		public ExtDeskNet.ExtDesk_ListBoxItem ListBoxItem { get; set; }



		
		/// <summary>
		/// listboxitemParm must be set before PrepareControls runs, because both the shown name and
		/// the row ID used for the update are read from it.
		/// </summary>
		public TrlDesk_Compact_TurfRename(TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner, ExtDeskNet.ExtDesk_ListBoxItem listboxitemParm)
			: base(context, controlOwner)
		{
			WindowId = 57819;
			WindowPreferenceVersion = 1;

			this.ListBoxItem = listboxitemParm;
			AutoAccept = true;


		}



		public override System.Windows.Forms.DialogResult ActionProcess(object sender, System.EventArgs eventargs)
		{
			string strMessage;
			TrlCore.TrlCore_SqlTable_Turf sqlturf;
			int iId;
			

			// Only trailing whitespace is dropped, so "North " compares equal to "North" but "
			// North" does not.
			string strTurfNameNew = ctlTurfNameNew.Text.TrimEnd();

			ExtCore.ExtCore_SqlConn sqlconnTemp = null;

			if (strTurfNameNew == "")
			{
				MessageBox.Show("Please enter new turf name.");
				ctlTurfNameNew.Focus();
				return System.Windows.Forms.DialogResult.Abort;
			}
			// An exact match with the current name counts as no rename: focus returns to the box
			// and nothing is written.
			if (strTurfNameNew == ctlTurfNameCurrent.Text)
			{
				//No Change-do nothing
				ctlTurfNameNew.Focus();
				return System.Windows.Forms.DialogResult.Abort;
			}
			

			sqlturf = new TrlCore.TrlCore_SqlTable_Turf(context);
			sqlturf.SelectColumn(sqlturf.TurfId);
			sqlturf.SelectColumn(sqlturf.Name);



			// A case-only change such as "north" to "North" skips the name lookup, since the only
			// row it could match is the turf being renamed.
			if (strTurfNameNew.ToLower() != ctlTurfNameCurrent.Text.ToLower())
			{

				sqlturf.AltWhere(sqlturf.Name, "=", strTurfNameNew);
				int iCount;
				iCount = sqlturf.SqlReadConditional();
				if(iCount == 0)
				{
					strMessage = "A turf named \"" + strTurfNameNew + "\" already exists.  Please choose another name.";
					MessageBox.Show(strMessage);
					return System.Windows.Forms.DialogResult.Abort;
				}

			}

			iId = ListBoxItem.ID;

			string strDesc = "Rename Turf: " + ListBoxItem.Text + " -> " + ctlTurfNameNew.Text;

			// The row is reread by ID so the stored name can be compared with the one shown; if
			// the turf was renamed elsewhere since the dialog opened, this throws instead of
			// overwriting that change.
			sqlturf.SqlRead(null, iId);
			if (sqlturf.Name.Text != ctlTurfNameCurrent.Text)
				throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_TurfRename.CS", "ActionProcess", 71);

			// The update must run on the connection opened by BeginAuditTran and be followed by
			// CommitAuditTran, which records the change under the description built above.
			sqlturf.BeginAuditTran(ref sqlconnTemp, sqlturf.TableId, iId, strDesc);
			sqlturf.Name.Text = ctlTurfNameNew.Text;
			sqlturf.SqlUpdate(sqlconnTemp, iId);
			sqlturf.CommitAuditTran(ref sqlconnTemp);
			ListBoxItem.Text = ctlTurfNameNew.Text;
			// Turfs held on the global object are reloaded after the commit so they carry the new
			// name.
			context.@global.GetTurfs(true);
			return DialogResult.OK;
		}


		protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
		{
			this.Text = "Rename Turf";
			

			ExtDeskNet.ExtDesk_GroupPanel ctlGroupPanel;
			string strTurfNameCurrent = ListBoxItem.Text;

			layout.OpenColumn();
			ctlGroupPanel = layout.OpenGroupPanel("Turf Name", ExtDesk_Icon.mail_folder24, 380, 80);

			layout.y = layout.y + 5;



			ctlTurfNameCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
			ctlTurfNameCurrent.Text = strTurfNameCurrent;
			layout.y = layout.y + 5;

			ctlTurfNameNew = layout.CreateTextBox("New", 60, 250, 255);
			ctlTurfNameNew.Text = strTurfNameCurrent;

			layout.CloseGroupPanel();
			ctlGroupPanel.HeaderOnly = true;
			layout.CloseColumn();



			// Tab order starts in the editable box, ahead of the read-only current name.
			ctlTurfNameNew.TabIndex = 0;
			ctlTurfNameCurrent.TabIndex = 1;

		}


	}
}
