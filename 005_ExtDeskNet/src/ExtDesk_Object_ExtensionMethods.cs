/*
 * Resolves the ExtCore_Context carried by the ExtDesk control wrapper types, so code that holds
 * only an object can reach the shared context. GetContext tests the object against each supported
 * type in a fixed order and returns that type's context property. Because "is" also matches
 * derived types, the first listed type that the object is, or derives from, wins. Any other type
 * causes an ExtCore_Exception naming the object's runtime type.
 */
namespace ExtDeskNet
{
    using ExtCore;

    public static class ExtDesk_Object_ExtensionMethods
    {
        /// <summary>
        /// Each wrapper type that should support this lookup needs its own line above the final
        /// throw; otherwise the lookup throws for that type. The parameter is object, so
        /// non-control types such as the tree node wrapper can be handled too.
        /// </summary>
        public static ExtCore_Context GetContext(this object objControl)
        {
            if (objControl is ExtDesk_Form) return ((ExtDesk_Form)objControl).context;
            if (objControl is ExtDesk_TreeView) return ((ExtDesk_TreeView)objControl).context;
            if (objControl is ExtDesk_Button) return ((ExtDesk_Button)objControl).context;
            if (objControl is ExtDesk_CheckBox) return ((ExtDesk_CheckBox)objControl).context;
            if (objControl is ExtDesk_CheckedListBox) return ((ExtDesk_CheckedListBox)objControl).context;
            if (objControl is ExtDesk_ComboBox) return ((ExtDesk_ComboBox)objControl).context;
            if (objControl is ExtDesk_ContainerControl) return ((ExtDesk_ContainerControl)objControl).context;
            if (objControl is ExtDesk_ContextMenuStrip) return ((ExtDesk_ContextMenuStrip)objControl).context;
            if (objControl is ExtDesk_GroupBox) return ((ExtDesk_GroupBox)objControl).context;
            if (objControl is ExtDesk_Label) return ((ExtDesk_Label)objControl).context;
            if (objControl is ExtDesk_LinkLabel) return ((ExtDesk_LinkLabel)objControl).context;
            if (objControl is ExtDesk_ListBox) return ((ExtDesk_ListBox)objControl).context;
            if (objControl is ExtDesk_ListView) return ((ExtDesk_ListView)objControl).context;
            if (objControl is ExtDesk_MaskedTextBox) return ((ExtDesk_MaskedTextBox)objControl).context;
            if (objControl is ExtDesk_MenuStrip) return ((ExtDesk_MenuStrip)objControl).context;
            if (objControl is ExtDesk_MonthCalendar) return ((ExtDesk_MonthCalendar)objControl).context;
            if (objControl is ExtDesk_NumericUpDown) return ((ExtDesk_NumericUpDown)objControl).context;
            if (objControl is ExtDesk_Panel) return ((ExtDesk_Panel)objControl).context;
            if (objControl is ExtDesk_PictureBox) return ((ExtDesk_PictureBox)objControl).context;
            if (objControl is ExtDesk_ProgressBar) return ((ExtDesk_ProgressBar)objControl).context;
            if (objControl is ExtDesk_PropertyGrid) return ((ExtDesk_PropertyGrid)objControl).context;
            if (objControl is ExtDesk_RadioButton) return ((ExtDesk_RadioButton)objControl).context;
            if (objControl is ExtDesk_RichTextBox) return ((ExtDesk_RichTextBox)objControl).context;
            if (objControl is ExtDesk_SplitContainer) return ((ExtDesk_SplitContainer)objControl).context;
            if (objControl is ExtDesk_Splitter) return ((ExtDesk_Splitter)objControl).context;
            if (objControl is ExtDesk_ToolStripButton) return ((ExtDesk_ToolStripButton)objControl).context;
            if (objControl is ExtDesk_ToolStripCheckBox) return ((ExtDesk_ToolStripCheckBox)objControl).context;
            if (objControl is ExtDesk_ToolStripComboBox) return ((ExtDesk_ToolStripComboBox)objControl).context;
            if (objControl is ExtDesk_ToolStripDropDown) return ((ExtDesk_ToolStripDropDown)objControl).context;
            if (objControl is ExtDesk_ToolStripDropDownButton) return ((ExtDesk_ToolStripDropDownButton)objControl).context;
            if (objControl is ExtDesk_ToolStripDropDownMenu) return ((ExtDesk_ToolStripDropDownMenu)objControl).context;
            if (objControl is ExtDesk_ToolStripLabel) return ((ExtDesk_ToolStripLabel)objControl).context;
            if (objControl is ExtDesk_ToolStripMenuItem) return ((ExtDesk_ToolStripMenuItem)objControl).context;
            if (objControl is ExtDesk_ToolStripPanel) return ((ExtDesk_ToolStripPanel)objControl).context;
            if (objControl is ExtDesk_ToolStripSeparator) return ((ExtDesk_ToolStripSeparator)objControl).context;
            if (objControl is ExtDesk_ToolStripSplitButton) return ((ExtDesk_ToolStripSplitButton)objControl).context;
            if (objControl is ExtDesk_ToolStripTextBox) return ((ExtDesk_ToolStripTextBox)objControl).context;
            if (objControl is ExtDesk_TextBox) return ((ExtDesk_TextBox)objControl).context;
            if (objControl is ExtDesk_TrackBar) return ((ExtDesk_TrackBar)objControl).context;
            if (objControl is ExtDesk_TreeNode) return ((ExtDesk_TreeNode)objControl).context;
            if (objControl is ExtDesk_UserControl) return ((ExtDesk_UserControl)objControl).context;
            if (objControl is ExtDesk_WebBrowser) return ((ExtDesk_WebBrowser)objControl).context;
            // A null argument passes none of the checks and reaches this line, where calling
            // GetType on null raises NullReferenceException instead of ExtCore_Exception.
            throw new ExtCore_Exception("Type \"" + objControl.GetType().ToString() + "\" not coded.");
        }

    }
}
