/*
 * Dialog that renames a window. The owner passed to the constructor decides what is renamed. A
 * panel form, a form or a window tree node is accepted, and any other owner throws.
 * PrepareControls shows the current title read from the matching owner. ActionProcess rejects an
 * empty or unchanged name, then writes the new name back through the owner: SetWindowTitle for a
 * form, Text for a tree node.
 */
using ExtCore ;
using System ;
using Microsoft.Win32 ;
using System.Windows.Forms ;

namespace ExtDeskNet
{
    /// <summary>
    ///  Update window title (dashboard title) panel
    /// </summary>
    public class ExtDesk_Compact_UpdateWindowTitle : ExtDesk_Panel_Process
    {
		// ------- fields ------

		public ExtDesk_Form Form;

        #region Properties
        public ExtDesk_Panel_Form PanelForm { get; set; }
        public ExtDesk_WindowTreeNode TreeNode { get; set; }
        #endregion

        #region Controls
        public ExtDesk_TextBox ctlFormTitleCurrent { get; set; }
        public ExtDesk_TextBox ctlFormTitleNew { get; set; }
        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        /// <param name="objOwner"></param>
        public ExtDesk_Compact_UpdateWindowTitle(ExtCore_Context context, object objOwner) :
            base(context, objOwner)
        {
            WindowId = 51967;
            WindowPreferenceVersion = 1;
            // The type tests run in order and only the first match is stored, so exactly one of
            // the owner fields is set.
            if (objOwner is ExtDesk_Panel_Form)
            {
                PanelForm = (ExtDesk_Panel_Form)objOwner;
            }
            else if (objOwner is ExtDesk_Form)
            {
                Form = (ExtDesk_Form)objOwner;
            }
            else if (objOwner is ExtDesk_WindowTreeNode)
            {
                TreeNode = (ExtDesk_WindowTreeNode)objOwner;
            }
            else
            {
                // An owner of any other type is refused at construction, with an empty message and
                // the source location.
                throw new ExtCore_Exception("", ExtCore_Debug.GetSourceLoc());
            }

            AutoAccept = true;
        }


        /// <summary>
        /// ActionProcess
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <returns>
        /// DialogResult
        /// </returns>
        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            // Trailing spaces are removed before both checks below.
            var newName = ctlFormTitleNew.Text.TrimEnd();

            if (newName == "")
            {
                ExtDesk_Util.DisplayError("Please enter a new form title.");
                ctlFormTitleNew.Focus();
                return DialogResult.Abort;
            }

            // An unchanged name returns Abort with no error message. For example, "Sales " trims
            // to "Sales", which matches a current title of "Sales", so the dialog stays open.
            if (newName == ctlFormTitleCurrent.Text)
            {
                ctlFormTitleNew.Focus();
                return DialogResult.Abort;
            }

            // The same owner checks as in PrepareControls choose where the new title is written.
            // If none matches, an exception is thrown.
            if (Form != null)
            {
                Form.SetWindowTitle ( newName ) ;
            }
            else if (panelformOwner != null)
            {
                PanelForm.SetWindowTitle ( newName ) ;
            }
            else if (TreeNode != null)
            {
                TreeNode.Text = newName;
            }
            else
            {
                throw new ExtCore_Exception("", ExtCore_Debug.GetSourceLoc());
            }

            return DialogResult.OK;
        }


        /// <summary>
        /// Prepare controls
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="layout"></param>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Rename Window";

            layout.OpenColumn();
            var groupPanel = layout.OpenGroupPanel("Window Title", ExtDesk_Icon.popup_menu_24, 380, 80);
            layout.y += 5;

            // Read-only box that holds the original title. ActionProcess compares the new name
            // against it.
            ctlFormTitleCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
            if (Form != null)
            {
                // For form owners the current title is taken from the text of the form's window
                // tree node.
                ctlFormTitleCurrent.Text = Form.WindowTreeNode.Text;
            }
            else if (panelformOwner != null)
            {
                ctlFormTitleCurrent.Text = PanelForm.WindowTreeNode.Text;
            }
            else if (TreeNode != null)
            {
                ctlFormTitleCurrent.Text = TreeNode.Text;
            }
            else
            {
                throw new ExtCore_Exception("", ExtCore_Debug.GetSourceLoc());
            }

            layout.y += 5;
            ctlFormTitleNew = layout.CreateTextBox("New", 60, 250, 255);
            // The new-title box starts with the current title, so the user edits it rather than
            // typing from scratch.
            ctlFormTitleNew.Text = ctlFormTitleCurrent.Text;


            layout.CloseGroupPanel();
            groupPanel.HeaderOnly = true;
            layout.CloseColumn();

            // The tab order puts the editable box first.
            ctlFormTitleNew.TabIndex = 0;
            ctlFormTitleCurrent.TabIndex = 1;

            return;
        }
    }
}
