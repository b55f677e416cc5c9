/*
 * Holds diagnostic and layout helpers for WinForms control trees. GetDump writes one line for a
 * control and then calls Dump_WriteCollection. That method picks a type label for each child,
 * writes it with Dump_WriteControl and descends into container types. dumpinfo.Level tracks depth
 * and sets the indentation in Dump_WriteLine. The other helpers find the nearest ExtDesk form or
 * panel ancestor, reset anchors with a paired save and restore, size nested tab controls from the
 * inside out, and swap two tab indexes.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
   public static class ExtDesk_Control
   {
      public static void Dump_WriteCollection (ExtCore_DumpInfo dumpinfo, Control.ControlCollection controlcollection)
      {
         //if there is no control collection then fail
         if (controlcollection == null) {
            // A null collection throws an ExtCore_Exception. The unrecognized branch below checks
            // for null first and writes a note instead.
            throw (new ExtCore_Exception (null));
         }

         //increase level
         dumpinfo.Level++;

         //examine each control
         foreach (Control control in controlcollection) {
            // Level is raised by one before this loop and lowered after it, so each child here is
            // written one step deeper than its parent. The type tests run in order and the first
            // match wins, so a control matching several types gets the earliest label. Container
            // branches recurse into Controls; leaf branches do not.
            if (control is ExtDesk_Button) { //first for speed
               Dump_WriteControl (dumpinfo, control, "button", false);
            } else if (control is ExtDesk_CheckBox) {
               ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)control;
               // Only types with a change state report Updated: IsUpdated for check and combo
               // boxes, Modified for date pickers and text boxes. Every other branch passes false.
               Dump_WriteControl (dumpinfo, control, "checkbox", checkbox.IsUpdated ());
            } else if (control is ExtDesk_CheckedListBox) {
               Dump_WriteControl (dumpinfo, control, "checkedlistbox", false);
            } else if (control is ExtDesk_CheckedListPanel) {
               Dump_WriteControl (dumpinfo, control, "checkedlistpanel", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_ComboBox) {
               //dump control
               ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)control;
               Dump_WriteControl (dumpinfo, control, "combobox", combobox.IsUpdated ());

               //if modified then display original value
               if (combobox.IsUpdated () == true && combobox.dobj != null && combobox.BoundAsString == true) {
                  ExtCore_DescString descstring = (ExtCore_DescString)combobox.dobj;
                  string strLine = ".. Original value = \"" + descstring.Text + "\"";
                  Dump_WriteLine (dumpinfo, strLine);
               }
            } else if (control is ExtDesk_TreeGridView) {
               Dump_WriteControl (dumpinfo, control, "treegridview", false);
            } else if (control is ExtDesk_DataGridView) {
               Dump_WriteControl (dumpinfo, control, "datagridview", false);
            } else if (control is ExtDesk_TreeGridUnit) {
               Dump_WriteControl (dumpinfo, control, "treegridunit", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_DataGridUnit) {
               Dump_WriteControl (dumpinfo, control, "datagridunit", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_DateTimePicker) {
               ExtDesk_DateTimePicker datetimepicker = (ExtDesk_DateTimePicker)control;
               Dump_WriteControl (dumpinfo, control, "datetimepicker", datetimepicker.Modified);
            } else if (control is ExtDesk_GroupPanel) {
               Dump_WriteControl (dumpinfo, control, "grouppanel", false);
               if (control.Controls == null) { throw (new ExtCore_Exception (null)); }
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_GroupBox) {
               Dump_WriteControl (dumpinfo, control, "groupbox", false);
               if (control.Controls == null) { throw (new ExtCore_Exception (null)); }
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_Label) {
               Dump_WriteControl (dumpinfo, control, "label", false);
            } else if (control is ExtDesk_LinkLabel) {
               Dump_WriteControl (dumpinfo, control, "linklabel", false);
            } else if (control is ExtDesk_ListBox) {
               Dump_WriteControl (dumpinfo, control, "listbox", false);
            } else if (control is ExtDesk_ListView) {
               Dump_WriteControl (dumpinfo, control, "listview", false);
            } else if (control is ExtDesk_Panel) {
               Dump_WriteControl (dumpinfo, control, "panel", false);
               ExtDesk_Panel panel = (ExtDesk_Panel)control;
               // Panels also report DesignSize on its own line, e.g. ...DesignSize=(400,300),
               // after the control line and before their children.
               string dump = "...DesignSize=(" + panel.DesignSize.Width.ToString () + "," + panel.DesignSize.Height.ToString () + ")";
               Dump_WriteLine (dumpinfo, dump);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_PanelPair) {
               Dump_WriteControl (dumpinfo, control, "panelpair", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_PictureBox) {
               Dump_WriteControl (dumpinfo, control, "picturebox", false);
            } else if (control is ExtDesk_ProgressBar) {
               Dump_WriteControl (dumpinfo, control, "progressbar", false);
            } else if (control is ExtDesk_RadioButton) {
               Dump_WriteControl (dumpinfo, control, "radiobutton", false);
            } else if (control is ExtDesk_RichTextBox) {
               ExtDesk_RichTextBox textbox = (ExtDesk_RichTextBox)control;
               Dump_WriteControl (dumpinfo, control, "richtextbox", textbox.Modified);
            } else if (control is ExtDesk_Splitter) {
               Dump_WriteControl (dumpinfo, control, "splitter", false);
            } else if (control is ExtDesk_TabControl) {
               Dump_WriteControl (dumpinfo, control, "tabcontrol", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_TabPage) {
               Dump_WriteControl (dumpinfo, control, "tabpage", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_TextBox) {
               ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;
               Dump_WriteControl (dumpinfo, control, "textbox", textbox.Modified);
            } else if (control is ExtDesk_ToolStrip) {
               Dump_WriteControl (dumpinfo, control, "toolstrip", false);
            } else if (control is ExtDesk_ToolStripPanel) {
               Dump_WriteControl (dumpinfo, control, "toolstrippanel", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_TreeView) {
               Dump_WriteControl (dumpinfo, control, "treeview", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_Form_Card) {
               Dump_WriteControl (dumpinfo, control, "formcard", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_SplitContainer) {
               Dump_WriteControl (dumpinfo, control, "splitcontainer", false);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else if (control is ExtDesk_UserControl) {
               ExtDesk_UserControl extdeskusercontrol = (ExtDesk_UserControl)control;
               Dump_WriteControl (dumpinfo, extdeskusercontrol, "usercontrol", false);
               // User controls can append their own lines through DumpAdditionalInfo before their
               // children are listed.
               extdeskusercontrol.DumpAdditionalInfo (dumpinfo);
               Dump_WriteCollection (dumpinfo, control.Controls);
            } else {
               Dump_WriteControl (dumpinfo, control, "<unrecognized>", false);
               // For an unrecognized type, a null Controls is noted in the output rather than
               // thrown, unlike the group branches above.
               if (control.Controls == null) {
                  Dump_WriteLine (dumpinfo, "-- control unrecognized, control collection missing");
               } else {
                  Dump_WriteCollection (dumpinfo, control.Controls);
               }
            }
         }

         //decrease level
         dumpinfo.Level--;
      }

      /// <summary>
      /// Writes a single line such as &lt;button "OK", location=(8,12),
      /// size=(75,23)&gt;,Visible,Anchor=(Left,Top),Dock=None. ",Updated" is inserted after Visible
      /// or Hidden when flgUpdated is true.
      /// </summary>
      public static void Dump_WriteControl (ExtCore_DumpInfo dumpinfo, Control control, string strType, bool flgUpdated)
      {
         //get location and size
         System.Drawing.Point point = control.Location;
         System.Drawing.Size size = control.Size;

         //build display string
         String strTemp = "";
         String strName = "";
         // An empty Name prints the control's Text in quotes; any non-empty Name prints as ?.
         if (control.Name == "") {
            strName = "\"" + control.Text + "\"";
         } else {
            strName = "?";
         }
         strTemp = strTemp + "<" + strType + " " + strName + ", location=(" + point.X.ToString () + "," + point.Y.ToString () + "), size=(" + size.Width.ToString () + "," + size.Height.ToString () + ")>";

         if (control.Visible == true) {
            strTemp += ",Visible";
         } else {
            strTemp += ",Hidden";
         }

         if (flgUpdated == true) {
            strTemp += ",Updated";
         }

         strTemp += ",Anchor=(";
         // Only seven exact anchor combinations are named. Any other value, such as
         // Top|Bottom|Left or None, prints <unknown>.
         if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Left)) {
            strTemp += "Left,Top";
         } else if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Right)) {
            strTemp += "Right,Top";
         } else if (control.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left)) {
            strTemp += "Left,Bottom";
         } else if (control.Anchor == (AnchorStyles.Bottom | AnchorStyles.Right)) {
            strTemp += "Right,Bottom";
         } else if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)) {
            strTemp += "Top,Left,Right";
         } else if (control.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)) {
            strTemp += "Bottom,Left,Right";
         } else if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)) {
            strTemp += "Top,Left,Right,Bottom";
         } else {
            strTemp += "<unknown>";
         }
         strTemp += ")";

         strTemp += ",Dock=";
         // All six DockStyle values are named, so <unknown> is reached only for a value outside
         // the enumeration.
         if (control.Dock == DockStyle.Top) {
            strTemp += "Top";
         } else if (control.Dock == DockStyle.Bottom) {
            strTemp += "Bottom";
         } else if (control.Dock == DockStyle.Left) {
            strTemp += "Left";
         } else if (control.Dock == DockStyle.Right) {
            strTemp += "Right";
         } else if (control.Dock == DockStyle.Fill) {
            strTemp += "Fill";
         } else if (control.Dock == DockStyle.None) {
            strTemp += "None";
         } else {
            strTemp += "<unknown>";
         }

         Dump_WriteLine (dumpinfo, strTemp);
      }

      /// <summary>
      /// Adds four spaces for each level above 1, so levels 0 and 1 get none and level 3 gets
      /// eight. The line is then appended with a newline to the shared StringBuilder.
      /// </summary>
      public static void Dump_WriteLine (ExtCore_DumpInfo dumpinfo, String strLine)
      {
         //output control
         for (int i = dumpinfo.Level; i > 1; i -= 1) {
            strLine = "    " + strLine;
         }
         dumpinfo.stringbuilder.AppendLine (strLine);
      }

      /// <summary>
      /// Starts a fresh ExtCore_DumpInfo and writes the given control under strType with no updated
      /// flag. It adds the DesignSize line for panels, dumps the children one level deeper, and
      /// returns the accumulated text.
      /// </summary>
      public static string GetDump (ExtCore_Context context, Control control, string strType)
      {
         //display control
         ExtCore_DumpInfo dumpinfo = new ExtCore_DumpInfo (context);
         Dump_WriteControl (dumpinfo, control, strType, false);

         //if a Panel then list designSize
         if (control is ExtDesk_Panel) {
            ExtDesk_Panel panel = (ExtDesk_Panel)control;
            string dump = "...DesignSize=(" + panel.DesignSize.Width.ToString () + "," + panel.DesignSize.Height.ToString () + ")";
            Dump_WriteLine (dumpinfo, dump);
         }

         //call procedure to display contents of control collection
         if (control.Controls == null) { throw (new ExtCore_Exception (null)); }
         // A null Controls throws first. An empty collection adds nothing beyond the control line
         // and any DesignSize line.
         Dump_WriteCollection (dumpinfo, control.Controls);

         //return
         return (dumpinfo.stringbuilder.ToString ());
      }

      /// <summary>
      /// The scan starts at the parent, so the control itself is never returned even if it is a
      /// form. The result is the nearest ExtDesk_Form ancestor, or null when the chain ends without
      /// one.
      /// </summary>
      public static ExtDesk_Form GetTopLevelForm (Control control)
      {
         //scan up the container tree looking for the first form (includes MDI parent)
         Control parent = control.Parent;
         while (parent != null) {
            if (parent is ExtDesk_Form) { return ((ExtDesk_Form)parent); }
            parent = parent.Parent;
         }

         return (null);
      }

      public static ExtDesk_Panel_Form GetTopLevelPanel (Control control)
      {
         //scan up the container tree looking for the first valid panel (includes MDI parent)
         Control parent = control.Parent;
         while (parent != null) {
            //must be a panel
            if (parent is ExtDesk_Panel_Form) {
               //must own a formcontainer (detects all valid panels)
               ExtDesk_Panel_Form panel = (ExtDesk_Panel_Form)parent;
               // Panels without a formContainer are passed over and the scan continues upward. The
               // first ancestor ExtDesk_Panel_Form that has one is returned, otherwise null.
               if (panel.formContainer != null) { return (panel); }
            }

            parent = parent.Parent;
         }

         return (null);
      }

      /// <summary>
      /// Reapplies anchors recorded by SaveClearAnchor. Each tuple must hold a Control in Object1
      /// and an AnchorStyles in Object2, or the casts throw.
      /// </summary>
      public static void RestoreAnchor (ExtCore_ArrayList arraylist)
      {
         foreach (ExtCore_Tuple tuple in arraylist) {
            ((Control)tuple.Object1).Anchor = (AnchorStyles)tuple.Object2;
         }
      }

      /// <summary>
      /// Touches only direct children. Controls already anchored Left|Top are not recorded; every
      /// other anchor is saved and reset to Left|Top. While the anchors are reset, resizing the
      /// parent leaves the children's positions and sizes alone. Pass the returned list to
      /// RestoreAnchor afterwards.
      /// </summary>
      public static ExtCore_ArrayList SaveClearAnchor (ExtCore_Context context, Control.ControlCollection controlcollection)
      {
         ExtCore_ArrayList arraylist = new ExtCore_ArrayList (context);

         foreach (Control control in controlcollection) {
            if (control.Anchor != (AnchorStyles.Left | AnchorStyles.Top)) {
               arraylist.Add (new ExtCore_Tuple (context, control, control.Anchor));
               control.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
            }
         }

         return (arraylist);
      }

      /// <summary>
      /// Works depth first: a tab control's own children are handled before its SizeToContent runs,
      /// so inner tab controls are sized before the ones containing them. Other containers are only
      /// descended through, and null entries are skipped.
      /// </summary>
      public static void SizeTabControlsToContent (Control.ControlCollection controlcollection)
      {
         foreach (Control control in controlcollection) {
            if (control != null) {
               if (control is ExtDesk_TabControl) {
                  ExtDesk_TabControl tabcontrol = (ExtDesk_TabControl)control;
                  SizeTabControlsToContent (tabcontrol.Controls);
                  tabcontrol.SizeToContent ();
               } else if (control.Controls != null) {
                  SizeTabControlsToContent (control.Controls);
               }
            }
         }
      }

      public static void SwapTabIndexes (Control control1, Control control2)
      {
         // Swaps through a temporary; for example, indexes 2 and 5 become 5 and 2.
         int intTemp = control1.TabIndex;
         control1.TabIndex = control2.TabIndex;
         control2.TabIndex = intTemp;
      }
   }
}
