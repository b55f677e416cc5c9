using ExtCore;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Resources;
using System.Security.Policy;

#nullable disable

namespace ExtDeskNet
    {
    public class ExtDesk_Compact_AttributeRename : ExtDesk_Panel_Process
        {
        public ExtCore_SqlTable sqltableAttribute;
        public ExtDesk_TextBox ctlAttributeNameCurrent;
        public ExtDesk_TextBox ctlAttributeNameNew;

        public ExtDesk_TreeGridNode Treegridnode;
        public int IntAttribute;

        public ExtDesk_Compact_AttributeRename(ExtCore_Context context, Control controlOwner)
            : base(context, controlOwner)
            {
            this.WindowId = 51897;
            this.WindowPreferenceVersion = 1;

            this.AutoAccept = true;
            this.AutoCancel = true;
            }

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
            {
            ExtCore_SqlConn sqlconn = null;
            string strNote;
            string strNameNew;

            strNameNew = ctlAttributeNameNew.Text.TrimEnd();

            if (strNameNew == "")
                {
                MessageBox.Show("Please enter new name.");
                ctlAttributeNameNew.Focus();
                return DialogResult.Abort;
                }

            if (strNameNew == ctlAttributeNameCurrent.Text)
                {
                ctlAttributeNameNew.Focus();
                return DialogResult.Abort;
                }

            sqltableAttribute.FindRow(IntAttribute);

            if (sqltableAttribute.drow == null)
                throw new ExtCore_Exception();

            if (strNameNew.ToLower() != ctlAttributeNameCurrent.Text.ToLower())
                {
                sqltableAttribute.AltWhere(sqltableAttribute.descintegerParentKey, "=", sqltableAttribute.descintegerParentKey.Data);
                sqltableAttribute.AltWhereAnd(sqltableAttribute.descstrName, "=", strNameNew);

                if (sqltableAttribute.IfFound(null, sqltableAttribute.strWhere, sqltableAttribute.sqlparmlistWhere))
                    {
                    MessageBox.Show("An folder or item named \"" + strNameNew + "\" already exists within the current folder.  Please choose another name.");
                    return DialogResult.Abort;
                    }
                }

            if (Treegridnode.IsFolder && Treegridnode.IsExpanded)
                Treegridnode.Collapse();

            strNote = "Rename Attribute: " + ctlAttributeNameCurrent.Text + " -> " + ctlAttributeNameNew.Text;

            sqltableAttribute.BeginAuditTran(ref sqlconn, sqltableAttribute.TableId, IntAttribute, strNote);
            sqltableAttribute.descstrName.Text = ctlAttributeNameNew.Text;
            sqltableAttribute.SqlUpdate(sqlconn, IntAttribute);
            sqltableAttribute.CommitAuditTran(ref sqlconn);
            sqltableAttribute.SetData();
            Treegridnode.Cells[0].Value = ctlAttributeNameNew.Text;

            ExtDesk_TreeGridNode parentNode = Treegridnode._parent;
            parentNode.Remove(Treegridnode);
            parentNode.Insert(Treegridnode, ctlAttributeNameNew.Text);
            Treegridnode.Selected = true;

            return DialogResult.OK;
            }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            this.SupportsResizing = true;

            DataGridViewCell treegridcell = Treegridnode.Cells[0];

            if (treegridcell.Value == null)
                treegridcell.Value = "";

            Text = "Rename Attribute";

            if (context.global.Developer)
                Text += " [ID = " + IntAttribute.ToString() + " ]";

            layout.OpenColumn();

            layout.y = layout.y + 15;
            var pnl = layout.OpenGroupPanel("Attribute Name", ExtDesk_Icon.mail_folder24, 430, 80);

            layout.y = layout.y + 5;
            ctlAttributeNameCurrent = layout.CreateInfoBox("Current", 60, 300, 255);
            ctlAttributeNameCurrent.Text = treegridcell.Value.ToString();
            layout.y = layout.y + 5;

            ctlAttributeNameNew = layout.CreateTextBox("New", 60, 300, 255);
            ctlAttributeNameNew.Text = treegridcell.Value.ToString();
            layout.CloseGroupPanel();
            pnl.HeaderOnly = true;
            layout.CloseColumn();

            pnl.AnchorAllSides();
            ctlAttributeNameCurrent.AnchorAllButBottom();
            ctlAttributeNameNew.AnchorAllButBottom();

            ctlAttributeNameNew.TabIndex = 0;
            ctlAttributeNameCurrent.TabIndex = 1;
            }

        public override void VerifyParameters()
            {
            if (IntAttribute == 0)
                ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "intAttribute");
            if (Treegridnode == null)
                ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "TreeGridNodeParent");

            return;
            }
        }
    }
