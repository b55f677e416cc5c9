/*
 * Renames one dashboard shown as a ListViewItem: it shows the current name, takes a new one,
 * checks it and writes it to the dashboard table inside an audit transaction. The item's Tag
 * supplies the record id, and TableId is passed to the duplicate-name lookup. After the update,
 * the item's Text is set to the new name.
 */
namespace ExtDeskNet
    {
    using ExtCore;
    using System;
    using System.Windows.Forms;

    public class ExtDesk_Compact_DashboardRename : ExtDesk_Panel_Process
        {
        public ExtDesk_TextBox ctlDashboardNameCurrent;
        public ExtDesk_TextBox ctlDashboardNameNew;

        public int TableId;
        public ListViewItem Listviewitem;


        // Class Constructor

        public ExtDesk_Compact_DashboardRename(ExtCore_Context context, Control controlOwner, ListViewItem listviewitemParm, int intTableID)
            : base(context, controlOwner)
            {
            base.WindowId = 53112;
            base.WindowPreferenceVersion = 1;
            this.Listviewitem = listviewitemParm;
            this.TableId = intTableID;
            base.AutoAccept = true;
            }

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
            {
            ExtCore_SqlTable_Dashboard Table;

            ExtCore_SqlConn SqlConn = null;
            int RecordId;
            string sw;

            // The checks use the new name with trailing whitespace trimmed; an empty result is
            // refused with a message.
            string text1 = ctlDashboardNameNew.Text.TrimEnd();
            if (text1 == "")
                {
                ExtDesk_Util.DisplayError("Please enter new name.");
                ctlDashboardNameNew.Focus();
                return DialogResult.Abort;
                }

            // An unchanged name (exact, case-sensitive match) aborts without a message.
            if (text1 == ctlDashboardNameCurrent.Text)
                {
                ctlDashboardNameNew.Focus();
                return DialogResult.Abort;
                }

            Table = new ExtCore_SqlTable_Dashboard(context, context.global.sqldatabasePrimary);
            Table.SelectColumn(Table.Name);

            // The duplicate check is skipped when only letter case changes, for example "sales" to
            // "Sales", so a dashboard is not rejected as its own duplicate. A ReadConditional
            // result of 0 is treated as a name already in use.
            if (text1.ToLower() != ctlDashboardNameCurrent.Text.ToLower())
                if (Table.ReadConditional(null, TableId, text1) == 0)
                    {
                    ExtDesk_Util.DisplayError("A dashboard named \"" + text1 + "\" already exists.  Please choose another name.");
                    return DialogResult.Abort;
                    }

            // Tag must hold a boxed int; any other content makes this cast throw.
            RecordId = (int) this.Listviewitem.Tag;

            sw = "Rename Dashboard: " + Listviewitem.Text + " -> " + ctlDashboardNameNew.Text;
            // BeginAuditTran fills SqlConn by reference; the update and commit use that same
            // connection, and the description records the old and new names.
            Table.BeginAuditTran(ref SqlConn, 13215, RecordId, sw);

            Table.Name.Text = ctlDashboardNameNew.Text;
            Table.SqlUpdate(SqlConn, RecordId);
            Table.CommitAuditTran(ref SqlConn);

            // The list item shows the new name only after the commit returns.
            Listviewitem.Text = ctlDashboardNameNew.Text;
            return DialogResult.OK;
            }



        /*************************************************************
            Add controls to the panel.
        *************************************************************/
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            Text = "Rename Dashboard";

            layout.OpenColumn();

            ExtDesk_GroupPanel groupPanel = layout.OpenGroupPanel("Dashboard Name", ExtDesk_Icon.mail_folder24, 380, 80);
            layout.y += 5;
            // Both boxes start with the current name, so the user edits it rather than typing it
            // from scratch.
            ctlDashboardNameCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
            ctlDashboardNameCurrent.Text = Listviewitem.Text;
            layout.y += 5;
            ctlDashboardNameNew = layout.CreateTextBox("New", 60, 250, 255);
            ctlDashboardNameNew.Text = Listviewitem.Text;
            layout.CloseGroupPanel();

            groupPanel.HeaderOnly = true;

            layout.CloseColumn();

            // The tab order puts the editable box first.
            ctlDashboardNameNew.TabIndex = 0;
            ctlDashboardNameCurrent.TabIndex = 1;
            }
        }
    }
