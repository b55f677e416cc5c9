/*
 * Two dialog forms built on a shared panel-form base. The first lists the saved copies of one
 * email template in a grid, filtered by that template's id, and shows the row count in the grid
 * caption. The second renames the template behind a list view item. It checks the new name, writes
 * it inside an audit transaction and then updates the item's text so the caller's list shows the
 * change. Both forms rely on their public fields being set before their controls are prepared.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /// =============================================================================
    public class TrlDesk_Compact_EmailTemplateCopy : TrlDesk_Panel_Form
    {
        /// <summary>
        /// Handed on to the grid unit in PrepareControls, so it must be assigned before that runs.
        /// </summary>
        public TrlDesk_Card_Email_Writer_Template Cardemailwritertemplate;

        // references
        private TrlDesk_DataGridUnit_EmailTemplateCopy Datagridunitemailtemplatecopy;

        /// <summary>
        /// Parent template; its id filters the copies and its Name goes into the window title, so
        /// it must be set before PrepareControls.
        /// </summary>
        public TrlCore_SqlTable_EmailTemplate sqlemailtemplate;
        /// <summary>
        /// Not created here but taken from the grid unit after PrepareTable, so LoadData only works
        /// once PrepareControls has run.
        /// </summary>
        public TrlCore_SqlTable_EmailTemplateCopy sqlemailtemplatecopy;

        public TrlDesk_Compact_EmailTemplateCopy(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51669;
            this.WindowPreferenceVersion = 1;
        }

        public void LoadData()
        {
            // Restricts the copy rows to the parent template's id, then loads them ordered by copy
            // id. The caption reports the count, e.g. 3 rows gives "Email Template Copies  [3
            // records]".
            sqlemailtemplatecopy.AltWhere(this.sqlemailtemplatecopy.EmailTemplateId, "=", this.sqlemailtemplate.EmailTemplateId.Data);
            sqlemailtemplatecopy.SetOrder(this.sqlemailtemplatecopy.EmailTemplateCopyId);
            sqlemailtemplatecopy.SqlLoad(null);
            Datagridunitemailtemplatecopy.SetCaptionText("Email Template Copies  [" + sqlemailtemplatecopy.dtable.Rows.Count.ToString() + " records]");
            return;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Saved Copies of Email Template \"" + this.sqlemailtemplate.Name.Text + "\"";

            this.SupportsResizing = true;

            // Order matters: the grid unit gets its references, builds its table, the form adopts
            // that table, loads the rows, and only then builds the grid over the loaded data.
            Datagridunitemailtemplatecopy = new TrlDesk_DataGridUnit_EmailTemplateCopy(context);
            Datagridunitemailtemplatecopy.sqlemailtemplate = sqlemailtemplate;
            Datagridunitemailtemplatecopy.Cardemailwritertemplate = Cardemailwritertemplate;
            Datagridunitemailtemplatecopy.Compactemailtemplatecopy = this;
            Datagridunitemailtemplatecopy.PrepareTable();
            sqlemailtemplatecopy = Datagridunitemailtemplatecopy.sqlemailtemplatecopy;

            LoadData();

            Datagridunitemailtemplatecopy.PrepareGrid();

            // Anchored on all sides so the 800 by 260 grid grows with the window, since resizing
            // is enabled.
            layout.PlaceControl(Datagridunitemailtemplatecopy, 800, 260);
            Datagridunitemailtemplatecopy.AnchorAllSides();

            CreateControlButton_Close();
            return;
        }

        public void PrepareData()
        {
            return;
        }

        public override void VerifyParameters()
        {
            return;
        }
    } //endclass

    ///=============================================================================
    public class TrlDesk_Compact_EmailTemplate_Rename : TrlDesk_Panel_Form
    {
        // ================== Control ==================

        // group: Campaign Name
        public ExtDesk_TextBox ctlMessageTemplateCurrent;

        public ExtDesk_TextBox ctlMessageTemplateNew;

        // parameters
        public ListViewItem ListViewItem;

        public TrlDesk_Compact_EmailTemplate_Rename(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51668;
            this.WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Validates the new name and returns early on blank or unchanged input. Otherwise it
        /// writes the name for the key in the list item's Tag under an audit transaction and
        /// mirrors the result into the list item.
        /// </summary>
        public void OnClickRename(object sender, EventArgs eventargs)
        {
            TrlCore_SqlTable_EmailTemplate sqlnodetmp;
            ExtCore_SqlConn sqlconn = null;
            int intkey;
            int intcount;
            string strnewname;
            string strlog;

            // Only trailing spaces are removed; leading spaces stay part of the name.
            strnewname = ctlMessageTemplateNew.Text.TrimEnd();

            if (strnewname == "")
            {
                MessageBox.Show("Please enter new template name.");
                ctlMessageTemplateNew.Focus();
                return;
            }
            else if (strnewname == ctlMessageTemplateCurrent.Text)
            {
                // An exact match with the current name closes with OK without touching the
                // database.
                ReturnToParentForm(DialogResult.OK);
                ctlMessageTemplateNew.Focus();
                return;
            }

            // first, determine if a campaign already has this name
            sqlnodetmp = new TrlCore_SqlTable_EmailTemplate(context);
            sqlnodetmp.SelectColumn(sqlnodetmp.Name);

            // A change of case only, such as "Promo" to "PROMO", skips the name lookup.
            if (strnewname.ToLower() != ctlMessageTemplateCurrent.Text.ToLower()) // no need to continue if its just the same name with different case)
            {
                intcount = sqlnodetmp.ReadConditional(null, 0, strnewname); // read based on name (0)
                if (intcount == 0)
                {
                    ExtDesk_Util.DisplayError("A campaign named \"" + strnewname + "\" already exists.  Please choose another name.");
                    return;
                }
            }

            // The item's Tag must hold a boxed int key, or this cast throws.
            intkey = (int)ListViewItem.Tag;

            strlog = "Rename E-Mail Campaign: " + ListViewItem.Text + " -> " + ctlMessageTemplateNew.Text;

            // The connection is opened by reference here, and the update and commit must reuse the
            // same sqlconn so they fall inside this audit transaction.
            sqlnodetmp.BeginAuditTran(ref sqlconn, 6472, intkey, strlog);

            sqlnodetmp.Name.Text = ctlMessageTemplateNew.Text;

            sqlnodetmp.SqlUpdate(sqlconn, intkey);

            sqlnodetmp.CommitAuditTran(ref sqlconn);

            // Updating the item lets the caller's list show the new name without reloading.
            ListViewItem.Text = ctlMessageTemplateNew.Text;

            ReturnToParentForm(DialogResult.OK);
            return;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Rename Email Template";

            layout.OpenColumn();

            layout.y += 15;

            ExtDesk_GroupPanel groupid = layout.OpenGroupPanel("Campaign Name", ExtDesk_Icon.mail_folder24, 380, 80);

            layout.y += 5;
            this.ctlMessageTemplateCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
            // Both boxes start with the current name, so pressing Rename without edits takes the
            // exact-match branch.
            this.ctlMessageTemplateCurrent.Text = ListViewItem.Text;

            layout.y += 5;
            this.ctlMessageTemplateNew = layout.CreateTextBox("New", 60, 250, 255);
            this.ctlMessageTemplateNew.Text = ListViewItem.Text;

            layout.CloseGroupPanel();
            groupid.HeaderOnly = true;

            layout.CloseColumn();

            CreateControlButton_Cancel();
            // Set as AcceptButton so pressing Enter triggers the rename.
            this.AcceptButton = CreateControlButton("    Rename", ExtDesk_Icon.post16, OnClickRename);

            // The new-name box gets the first tab stop so the user can type in it at once.
            this.ctlMessageTemplateNew.TabIndex = 0;
            this.ctlMessageTemplateCurrent.TabIndex = 1;

            return;
        }

        public override void VerifyParameters()
        {
            // Required because PrepareControls and OnClickRename both read ListViewItem.
            if (this.ListViewItem == null) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "listviewitem");
            return;
        }
    } //endclass

    /// ==============================================end of file===
} //endnamespace
