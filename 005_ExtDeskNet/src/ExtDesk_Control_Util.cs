/*
 * Static helpers that walk a WinForms control tree. DisableEditOperations and EnableEditOperations
 * switch known ExtDesk input types to a non-editable state and back; text boxes and date pickers
 * keep their earlier ReadOnly value so it can be restored. IsDataPresent asks the same kinds of
 * input control whether they hold data and stops at the first yes. Dump_WriteCollection writes one
 * line per control into the ExtCore_DumpInfo string builder through Dump_WriteControl and
 * Dump_WriteLine, using the dump's Level to indent nested containers. GetParentDebugInfo lists a
 * control's ancestors as text.
 */
namespace ExtDeskNet
{
    using ExtCore;
    using System.Windows.Forms;


    public static class ExtDesk_Control_Util
    {
        //------------------------------------------------------------------
        //------------------------------------------------------------------
        public static void DisableEditOperations(Control.ControlCollection controlcollection)
        {
            // Each control takes the first branch whose type matches. Only a control that matches
            // none of the listed types has its children searched, so anything inside a ToolStrip,
            // PictureBox or listed input is left as it is.
            foreach (Control control in controlcollection)
            {
                if (control == null) continue;

                // Button
                if (control is ExtDesk_Button)
                {
                    ExtDesk_Button button1 = (ExtDesk_Button)control;
                    // A button flagged LaunchesUpdateOperation is disabled whatever its caption.
                    // Any other button is disabled only when its Text exactly equals one of the
                    // four captions, case included, so "Save" or "delete" stays enabled.
                    if (button1.LaunchesUpdateOperation == true)
                    {
                        button1.Enabled = false;
                    }
                    else
                    {
                        string strText = button1.Text;
                        if ((strText == "Create") ||
                            (strText == "Delete") ||
                            (strText == "New") ||
                            (strText == "Update"))
                        {
                            button1.Enabled = false;
                        }
                    }
                }
                // TextBox
                else if (control is ExtDesk_TextBox)
                {
                    ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;
                    // Keeps the current ReadOnly before forcing true, so EnableEditOperations can
                    // return a box that was already read-only to read-only. Calls must alternate:
                    // a second disable before an enable would store true.
                    textbox.ReadOnlySettingBeforeDisableEdit = textbox.ReadOnly;
                    textbox.ReadOnly = true;
                }
                // RichTextBox
                else if (control is ExtDesk_RichTextBox)
                {
                    ExtDesk_RichTextBox richtextbox = (ExtDesk_RichTextBox)control;
                    richtextbox.DisableEdit();
                }
                // Checkbox
                else if (control is ExtDesk_CheckBox)
                {
                    ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)control;
                    checkbox.Enabled = false;
                }
                // ComboBox
                else if (control is ExtDesk_ComboBox)
                {
                    ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)control;
                    // Combo boxes use ReadOnly rather than Enabled here, and EnableEditOperations
                    // sets it back to false without any saved value.
                    combobox.ReadOnly = true;
                }
                // ListBox
                else if (control is ExtDesk_ListBox)
                {
                    ExtDesk_ListBox listbox = (ExtDesk_ListBox)control;
                    listbox.Enabled = false;
                }
                // RadioButton
                else if (control is ExtDesk_RadioButton)
                {
                    ExtDesk_RadioButton radiobutton = (ExtDesk_RadioButton)control;
                    radiobutton.Enabled = false;
                }
                // DateTimePicker
                else if (control is ExtDesk_DateTimePicker)
                {
                    ExtDesk_DateTimePicker dateTimePicker = (ExtDesk_DateTimePicker)control;
                    dateTimePicker.ReadOnlySettingBeforeDisableEdit = dateTimePicker.ReadOnly;
                    dateTimePicker.ReadOnly = true;
                }
                // ToolStrip
                else if (control is ExtDesk_ToolStrip)
                {
                    ExtDesk_ToolStrip toolstrip = (ExtDesk_ToolStrip)control;
                    toolstrip.Enabled = false;
                }
                // PictureBox 
                else if (control is ExtDesk_PictureBox)
                {
                    ExtDesk_PictureBox picturebox = (ExtDesk_PictureBox)control;
                    picturebox.Enabled = false;
                }
                // Recurse for other controls
                else if (control.Controls != null)
                {
                    // This branch covers containers such as panels, group boxes and tab pages. A
                    // null Controls collection is skipped.
                    DisableEditOperations(control.Controls);
                }
            }
        }

        //------------------------------------------------------------------
        //------------------------------------------------------------------
        public static void Dump_WriteCollection(ExtCore_DumpInfo dumpinfo, Control.ControlCollection controlcollectionAlt)
        {
            // Raises Level for the children of this collection and lowers it again at the end.
            // Each nesting depth is therefore indented four more spaces by Dump_WriteLine.
            dumpinfo.Level++;
            // The first matching test wins, so a type must be tested before any base type it
            // derives from. The late ExtDesk_UserControl, Panel, GroupBox and ToolStripPanel tests
            // are reached only by controls that matched no earlier, more specific test.
            foreach (Control control in controlcollectionAlt)
            {
                if (control is ExtDesk_Button)
                {
                    Dump_WriteControl(dumpinfo, control, "button", false);
                }
                else if (control is ExtDesk_CheckBox)
                {
                    ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)(control);
                    // The Updated flag comes from IsUpdated for check and combo boxes, and from
                    // Modified for date pickers, rich text boxes and text boxes. Every other type
                    // passes false.
                    Dump_WriteControl(dumpinfo, control, "checkbox", checkbox.IsUpdated());
                }
                else if (control is ExtDesk_CheckedListBox)
                {
                    Dump_WriteControl(dumpinfo, control, "checkedlistbox", false); 
                }
                else if (control is ExtDesk_CheckedListPanel)
                {
                    Dump_WriteControl(dumpinfo, control, "checkedlistpanel", false);
                    // Container types also dump their children one level deeper. Leaf inputs such
                    // as buttons and text boxes do not.
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_ComboBox)
                {
                    ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)(control);
                    Dump_WriteControl(dumpinfo, control, "combobox", combobox.IsUpdated());
                    // The original-value line is written only for a combo that is updated, bound
                    // as a string and has dobj set. dobj is then cast to ExtCore_DescString and
                    // its Text is quoted.
                    if ((combobox.IsUpdated()) && (combobox.dobj != null) && (combobox.BoundAsString))
                    {
                        ExtCore_DescString descstring = (ExtCore_DescString)(combobox.dobj);
                        string strLine = ".. Original value = \"" + descstring.Text + "\"";
                        Dump_WriteLine(dumpinfo, strLine);
                    }

                }
                else if (control is ExtDesk_DataGridView)
                {
                    Dump_WriteControl(dumpinfo, control, "datagridview", false);
                }
                else if (control is ExtDesk_DataGridUnit)
                {
                    Dump_WriteControl(dumpinfo, control, "datagridunit", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_DateTimePicker)
                {
                    ExtDesk_DateTimePicker datetimepicker = (ExtDesk_DateTimePicker)(control);
                    Dump_WriteControl(dumpinfo, control, "datetimepicker", datetimepicker.Modified);
                }
                else if (control is ExtDesk_GroupPanel)
                {
                    Dump_WriteControl(dumpinfo, control, "grouppanel", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is GroupBox)
                {
                    Dump_WriteControl(dumpinfo, control, "groupbox", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_Label)
                {
                    Dump_WriteControl(dumpinfo, control, "label", false);
                }
                else if (control is ExtDesk_LinkLabel)
                {
                    Dump_WriteControl(dumpinfo, control, "linklabel", false);
                }
                else if (control is ExtDesk_ListBox)
                {
                    Dump_WriteControl(dumpinfo, control, "listbox", false);
                }
                else if (control is ExtDesk_ListView)
                {
                    Dump_WriteControl(dumpinfo, control, "listview", false);
                }
                else if (control is ExtDesk_Panel)
                {
                    Dump_WriteControl(dumpinfo, control, "panel", false);
                    ExtDesk_Panel panel = (ExtDesk_Panel)(control);
                    // Adds a line with the panel's DesignSize after its own line, for example
                    // "...DesignSize=(400,300)", before dumping its children.
                    string strLine = "...DesignSize=(" + panel.DesignSize.Width.ToString() + "," + panel.DesignSize.Height.ToString() + ")";
                    Dump_WriteLine(dumpinfo, strLine);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_PanelPair)
                {
                    Dump_WriteControl(dumpinfo, control, "panelpair", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_PictureBox)
                {
                    Dump_WriteControl(dumpinfo, control, "picturebox", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_ProgressBar)
                {
                    Dump_WriteControl(dumpinfo, control, "progressbar", false);
                }
                else if (control is ExtDesk_RadioButton)
                {
                    Dump_WriteControl(dumpinfo, control, "radiobutton", false);
                }
                else if (control is ExtDesk_RichTextBox)
                {
                    ExtDesk_RichTextBox richtextbox = (ExtDesk_RichTextBox)(control);
                    Dump_WriteControl(dumpinfo, control, "richtextbox", richtextbox.Modified);
                }
                else if (control is ExtDesk_Splitter)
                {
                    Dump_WriteControl(dumpinfo, control, "splitter", false);
                }
                else if (control is ExtDesk_TabControl)
                {
                    Dump_WriteControl(dumpinfo, control, "tabcontrol", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_TabPage)
                {
                    Dump_WriteControl(dumpinfo, control, "tabpage", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_TextBox)
                {
                    ExtDesk_TextBox textbox = (ExtDesk_TextBox)(control);
                    Dump_WriteControl(dumpinfo, control, "textbox", textbox.Modified);
                }
                else if (control is ExtDesk_ToolStrip)
                {
                    Dump_WriteControl(dumpinfo, control, "toolstrip", false);
                }
                else if (control is ExtDesk_ToolStripPanel)
                {
                    Dump_WriteControl(dumpinfo, control, "toolstrippanel", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ToolStripPanel)
                {
                    // A plain WinForms ToolStripPanel gets the same label as the ExtDesk one, so
                    // the dump text alone does not tell the two apart.
                    Dump_WriteControl(dumpinfo, control, "toolstrippanel", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_TreeView)
                {
                    Dump_WriteControl(dumpinfo, control, "treeview", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_Form_Card)
                {
                    Dump_WriteControl(dumpinfo, control, "formcard", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_SplitContainer)
                {
                    Dump_WriteControl(dumpinfo, control, "splitcontainer", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is Panel)
                {
                    Dump_WriteControl(dumpinfo, control, "net/panel", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else if (control is ExtDesk_UserControl)
                {
                    ExtDesk_UserControl dtp = (ExtDesk_UserControl)(control);
                    Dump_WriteControl(dumpinfo, dtp, "ExtDesk_UserControl", false);
                    // The user control can append its own lines here, after its summary line and
                    // before its children.
                    dtp.DumpAdditionalInfo(dumpinfo);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
                else
                {
                    // Unrecognised controls are still listed, and still searched for children.
                    Dump_WriteControl(dumpinfo, control, "<unrecognized>", false);
                    Dump_WriteCollection(dumpinfo, control.Controls);
                }
            }
            dumpinfo.Level--;
        }

        //------------------------------------------------------------------
        //------------------------------------------------------------------
        public static void Dump_WriteControl(ExtCore_DumpInfo dumpinfo, Control control, string strType, bool flgUpdated)
        {
            // Builds one line: the type label and name inside angle brackets, with location
            // relative to the parent and size in pixels. Then come Visible or Hidden, an optional
            // Updated, the anchor and the dock, for example "<textbox ..., location=(8,40),
            // size=(120,20)>,Visible,Updated,Anchor=(Left,Top),Dock=None".
            System.Drawing.Point pointLoc = control.Location;
            System.Drawing.Size sizeDisplay = control.Size;
            string strLine = "";
            string strName;
            if (control.Name == "")
            {
                strName = "\"" + control.Text + "\"";
            }
            else
            {
                strName = "?";
            }
            strLine = strLine +
                "<" + strType + " " + strName +
                ", location=(" + pointLoc.X.ToString() + "," + pointLoc.Y.ToString() +
                "), size=(" + sizeDisplay.Width.ToString() + "," + sizeDisplay.Height.ToString() +
                ")>";

            if (control.Visible)
            {
                strLine = strLine + ",Visible";
            }
            else
            {
                strLine = strLine + ",Hidden";
            }
            if (flgUpdated)
            {
                strLine = strLine + ",Updated";
            }
            strLine = strLine + ",Anchor=(";
            // Only these seven exact anchor combinations have names. Any other, such as None, Left
            // plus Right alone, or Top plus Bottom plus Left, prints <unknown>.
            if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Left))
            {
                strLine += "Left,Top";
            }
            else if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Right))
            {
                strLine += "Right,Top";
            }
            else if (control.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left))
            {
                strLine += "Left,Bottom";
            }
            else if (control.Anchor == (AnchorStyles.Bottom | AnchorStyles.Right))
            {
                strLine += "Right,Bottom";
            }
            else if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right))
            {
                strLine += "Top,Left,Right";
            }
            else if (control.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right))
            {
                strLine += "Bottom,Left,Right";
            }
            else if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right))
            {
                strLine += "Top,Left,Right,Bottom";
            }
            else
            {
                strLine += "<unknown>";
            }
            strLine += ")";

            strLine = strLine + ",Dock=";
            // All six DockStyle members are named, so <unknown> appears only for a value outside
            // the enum.
            if (control.Dock == DockStyle.Top)
            {
                strLine += "Top";
            }
            else if (control.Dock == DockStyle.Bottom)
            {
                strLine += "Bottom";
            }
            else if (control.Dock == DockStyle.Left)
            {
                strLine += "Left";
            }
            else if (control.Dock == DockStyle.Right)
            {
                strLine += "Right";
            }
            else if (control.Dock == DockStyle.Fill)
            {
                strLine += "Fill";
            }
            else if (control.Dock == DockStyle.None)
            {
                strLine += "None";
            }
            else
            {
                strLine += "<unknown>";
            }

            // Indentation is added by Dump_WriteLine, not here.
            Dump_WriteLine(dumpinfo, strLine);
        }

        //------------------------------------------------------------------
        //------------------------------------------------------------------
        public static void Dump_WriteLine(ExtCore_DumpInfo dumpinfo, string strLine)
        {
            // Prefixes four spaces for each level above 1: Level 1 or lower adds none and Level 3
            // adds eight. AppendLine then ends the line with a newline.
            for (int i = dumpinfo.Level; i > 1; i--)
            {
                strLine = "    " + strLine;
            }
            dumpinfo.stringbuilder.AppendLine(strLine);
            return;
        }

        //------------------------------------------------------------------
        //------------------------------------------------------------------
        public static void EnableEditOperations(Control.ControlCollection controlcollection)
        {
            // Mirrors DisableEditOperations branch by branch, except that ExtDesk_Button has no
            // branch here. A button disabled there keeps Enabled false and is only searched for
            // child controls.
            foreach (Control control in controlcollection)
            {
                if (control == null) continue;

                // TextBox
                if ((control is ExtDesk_TextBox))
                {
                    ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;
                    // Restores the value saved by DisableEditOperations, so a box that was
                    // read-only beforehand stays read-only.
                    textbox.ReadOnly = textbox.ReadOnlySettingBeforeDisableEdit;
                }
                // RichTextBox
                else if (control is ExtDesk_RichTextBox)
                {
                    ExtDesk_RichTextBox richtextbox = (ExtDesk_RichTextBox)control;
                    richtextbox.EnableEdit();
                }
                // Checkbox
                else if (control is ExtDesk_CheckBox)
                {
                    ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)control;
                    // Check boxes, list boxes, radio buttons, tool strips and picture boxes are
                    // enabled outright. One that was already disabled before DisableEditOperations
                    // ran ends up enabled.
                    checkbox.Enabled = true;
                }
                // ComboBox
                else if (control is ExtDesk_ComboBox)
                {
                    ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)control;
                    combobox.ReadOnly = false;
                }
                // ListBox
                else if (control is ExtDesk_ListBox)
                {
                    ExtDesk_ListBox listbox = (ExtDesk_ListBox)control;
                    listbox.Enabled = true;
                }
                // RadioButton
                else if (control is ExtDesk_RadioButton)
                {
                    ExtDesk_RadioButton radiobutton = (ExtDesk_RadioButton)control;
                    radiobutton.Enabled = true;
                }
                // DateTimePicker
                else if (control is ExtDesk_DateTimePicker)
                {
                    ExtDesk_DateTimePicker datetimepicker = (ExtDesk_DateTimePicker)control;
                    // Same save-and-restore pairing as the text box, using the date picker's own
                    // saved ReadOnly value.
                    datetimepicker.ReadOnly = datetimepicker.ReadOnlySettingBeforeDisableEdit;
                }
                // ToolStrip
                else if (control is ExtDesk_ToolStrip)
                {
                    ExtDesk_ToolStrip toolstrip = (ExtDesk_ToolStrip)control;
                    toolstrip.Enabled = true;
                }
                // PictureBox 
                else if (control is ExtDesk_PictureBox)
                {
                    ExtDesk_PictureBox picturebox = (ExtDesk_PictureBox)control;
                    picturebox.Enabled = true;
                }
                // Recurse for other controls
                else if (control.Controls != null)
                {
                    EnableEditOperations(control.Controls);
                }
            }
        }

        //------------------------------------------------------------------
        //------------------------------------------------------------------
        public static string GetParentDebugInfo(Control control)
        {
            // The header has no line break, so the first ancestor follows it on the same line.
            // Each ancestor entry then ends with a newline.
            string strDebugInfo = "** Parent Debug Info **";
            // Starts at the parent, so the control itself is not listed. A null argument throws a
            // NullReferenceException here.
            control = control.Parent;
            while (control != null)
            {
                // Walks up to the top-level control, nearest parent first, adding ToString() and
                // the quoted Text for each.
                strDebugInfo = strDebugInfo + control.ToString() + ", Text = \"" + control.Text + "\"";
                strDebugInfo = strDebugInfo + "\n";
                control = control.Parent;
            }
            return strDebugInfo;
        }

        //------------------------------------------------------------------
        //------------------------------------------------------------------
        public static bool IsDataPresent(Control.ControlCollection controlcollection)
        {
            // Searches depth first in collection order and returns true at the first control that
            // reports data. It returns false only after checking the whole tree, and an empty
            // collection gives false.
            foreach (Control control in controlcollection)
            {
                if (control == null) continue;

                // DecimalBox
                if (control is ExtDesk_DecimalBox)
                {
                    ExtDesk_DecimalBox decimalbox = (ExtDesk_DecimalBox)control;
                    if (decimalbox.IsDataPresent())
                    {
                        return true;
                    }
                }
                // IntegerBox
                else if (control is ExtDesk_IntegerBox)
                {
                    ExtDesk_IntegerBox integerbox = (ExtDesk_IntegerBox)control;
                    if (integerbox.IsDataPresent())
                    {
                        return true;
                    }
                }
                // TextBox
                else if (control is ExtDesk_TextBox)
                {
                    ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;
                    if (textbox.IsDataPresent())
                    {
                        return true;
                    }
                }
                // RichTextBox
                else if (control is ExtDesk_RichTextBox)
                {
                    ExtDesk_RichTextBox richtextbox = (ExtDesk_RichTextBox)control;
                    if (richtextbox.IsDataPresent())
                    {
                        return true;
                    }
                }
                // Checkbox
                else if (control is ExtDesk_CheckBox)
                {
                    ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)control;
                    if (checkbox.IsDataPresent())
                    {
                        return true;
                    }
                }
                // ComboBox
                else if (control is ExtDesk_ComboBox)
                {
                    ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)control;
                    if (combobox.IsDataPresent())
                    {
                        return true;
                    }
                }
                // Panel
                else if (control is ExtDesk_Panel)
                {
                    // An ExtDesk_Panel answers through its own IsDataPresent, and this method does
                    // not recurse into it. Only controls that match no listed type have their
                    // children searched here.
                    ExtDesk_Panel panel = (ExtDesk_Panel)control;
                    if (panel.IsDataPresent())
                    {
                        return true;
                    }
                }
                // ListBox
                else if (control is ExtDesk_ListBox)
                {
                    ExtDesk_ListBox listbox = (ExtDesk_ListBox)control;
                }
                // RadioButton
                else if (control is ExtDesk_RadioButton)
                {
                    ExtDesk_RadioButton radiobutton = (ExtDesk_RadioButton)control;
                }
                // DateTimePicker
                else if (control is ExtDesk_DateTimePicker)
                {
                    ExtDesk_DateTimePicker datetimepicker = (ExtDesk_DateTimePicker)control;
                    if (datetimepicker.IsDataPresent())
                    {
                        return true;
                    }
                }
                // PictureBox 
                else if (control is ExtDesk_PictureBox)
                {
                    ExtDesk_PictureBox picturebox = (ExtDesk_PictureBox)control;
                }
                // Recurse for other controls
                else if (control.Controls != null)
                {
                    if (IsDataPresent(control.Controls))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
