/*
 * Renames a smart label: the dialog shows the label's default and current names, takes a new name,
 * and writes it to the database in an audited transaction. PrepareControls fills the boxes from
 * SmartLabel, so the label must be passed to the constructor; ActionProcess then runs the update.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_RenameSmartLabel : ExtDesk_Panel_Process
	{
		public ExtCore_SmartLabel SmartLabel { get; set; }

		public ExtDesk_TextBox ctlNameCurrent { get; set; }

		public ExtDesk_TextBox ctlNameDefault { get; set; }

		public ExtDesk_TextBox ctlNameNew { get; set; }

		public ExtDesk_Compact_RenameSmartLabel( ExtCore_Context context, System.Windows.Forms.Control controlOwner, ExtCore_SmartLabel SmartLabel ) : base( context, controlOwner )
            {
            WindowId = 51947;
            WindowPreferenceVersion = 1;

            this.SmartLabel = SmartLabel;
            AutoAccept = true;
            }

		public override System.Windows.Forms.DialogResult ActionProcess( Object sender, EventArgs eventargs )
            {
            ExtCore_SqlConn extconn = null;

			try
                {
                // The transaction is opened on the table that owns the description field, and the
                // same extconn is passed by reference through the update and the commit.
                SmartLabel.DescUpdateLabel.OwnerTable.BeginAuditTran( ref extconn, 0, 0, "Smart Label Updated" );
                SmartLabel.Label = ctlNameNew.Text;
                SmartLabel.DescUpdateLabel.Text = SmartLabel.Label;
                SmartLabel.DescUpdateLabel.Modified = true;
                // Limits the update to the row whose SqlColName column equals the label's
                // UniqueKeyID, so only that row's description changes.
                SmartLabel.DescUpdateLabel.OwnerTable.AltWhere( SmartLabel.SqlColName, "=", SmartLabel.UniqueKeyID );
                SmartLabel.DescUpdateLabel.OwnerTable.SqlUpdate( extconn );
                SmartLabel.DescUpdateLabel.OwnerTable.CommitAuditTran( ref extconn );
                }
            catch (Exception e )
                {
				throw new ExtCore_Exception( "\n" + e.GetMessage(), "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_RenameSmartLabel.CS", "ActionProcess", 42 );
				}

			return System.Windows.Forms.DialogResult.OK;
            }

		protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout )
			{
			base.Text = "Rename Label";

			layout.OpenColumn();
			ExtDesk_GroupPanel groupPanel = layout.OpenGroupPanel( "Rename Label", ExtDesk_Icon.status_bar_b_24, 380, 120 );

			layout.y += 5;

			ctlNameDefault = layout.CreateInfoBox( "Default", 60, 250, 255 );
            ctlNameDefault.Text = SmartLabel.DefaultLabel;
            ctlNameDefault.ReadOnly = true;

			layout.y += 5;

			ctlNameCurrent = layout.CreateInfoBox( "Current", 60, 250, 255 );
            ctlNameCurrent.Text = SmartLabel.Label;
            ctlNameCurrent.ReadOnly = true;

			layout.y += 5;

			// The new-name box starts with the current label, so accepting it unchanged writes the
			// same text back.
			ctlNameNew = layout.CreateTextBox( "New", 60, 250, 255 );
            ctlNameNew.Text = SmartLabel.Label;

			layout.CloseGroupPanel();
            groupPanel.HeaderOnly = true;
			layout.CloseColumn();

            // The tab order starts in the editable New box.
            ctlNameNew.TabIndex = 0;
            ctlNameCurrent.TabIndex = 1;
			}
		}
	}
