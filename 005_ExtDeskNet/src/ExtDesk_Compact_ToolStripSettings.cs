/*
 * Lets the user reorder the items of the ToolStrip held in toolstripSettings. PrepareControls
 * copies each item into a table row with two images, a description and the item itself, and shows
 * the first three in a grid. The Move Up and Move Down toolstrip buttons move the selected row,
 * and the real ToolStripItem, one place in the same direction, so the grid and the strip stay in
 * the same order. toolstripSettings must be assigned before PrepareControls runs, because the loop
 * reads its Items. Reordering takes effect at once, so ActionProcess has nothing left to apply.
 */
using ExtCore ;
using System ;
using System.Windows.Forms ;
using Microsoft.Win32 ;


namespace ExtDeskNet
{
    /// <summary>
    ///  Tool strip settings compact panel
    /// </summary>
    public class ExtDesk_Compact_ToolStripSettings : ExtDesk_Panel_Process
    {
        #region Controls
        /// <summary>
        /// CheckedListPanel is declared here but is not used anywhere in this class.
        /// </summary>
        public ExtDesk_CheckedListPanel CheckedListPanel;
        public ExtDesk_DataGridUnit Datagridunit;
        public ExtCore_DataTable Datatable;
        /// <summary>
        /// Source ToolStrip whose items are listed in the grid and reordered in place.
        /// </summary>
        public ToolStrip toolstripSettings;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">ExtCore_Context</param>
        /// <param name="controlOwner">System_Windows_Forms_Control</param>
        public ExtDesk_Compact_ToolStripSettings(ExtCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51965;
            WindowPreferenceVersion = 1;
            // Turns on the panel's own tool strip, which PrepareToolStrip fills with the Move Up
            // and Move Down buttons.
            ShowToolStrip = true;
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
            // Moves are already applied to the strip by the click handlers, so this only returns
            // OK.
            return DialogResult.OK;
        }


        /// <summary>
        /// On-click method for move down
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="sender">System_Windows_Forms_Control</param>
        /// <param name="evArgs">System_EventArgs</param>
        /// <returns>
        /// void
        /// </returns>
        public void OnClickMoveDown(object sender, EventArgs evArgs)
        {
            // If the selected row is the table's last row it cannot move down, so nothing happens.
            if (Datagridunit.CurrentRowIndex == Datatable.LastRowNumber)
                return;

            int newsubscript, oldsubscript;
            ToolStripItem toolstripitemold;

            // The item reference is read before the row moves and the grid is repositioned, so it
            // belongs to the row the user had selected.
            toolstripitemold = (ToolStripItem)Datatable.Rows[Datagridunit.CurrentRowIndex][ExtDesk_ToolStripSettings._CL_ToolStripItem];

            oldsubscript = Datagridunit.CurrentRowIndex;
            newsubscript = Datagridunit.CurrentRowIndex + 1;

            // The grid selection is moved to the new index so that repeated clicks keep moving the
            // same item.
            Datatable.MoveRow(newsubscript, oldsubscript);
            Datagridunit.PositionRow(newsubscript);

            // The item's place in the strip is found by reference instead of reusing the grid
            // index.
            oldsubscript = toolstripSettings.Items.IndexOf(toolstripitemold);
            // Example: with five items, the item at index 2 is removed, leaving four. Inserting it
            // at index 3 puts it after the item that was next to it, so it moves one place toward
            // the end.
            toolstripSettings.Items.RemoveAt(oldsubscript);

            oldsubscript++;
            toolstripSettings.Items.Insert(oldsubscript, toolstripitemold);

            return;
        }


        /// <summary>
        /// On-click method for move up
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="sender">System_Windows_Forms_Control</param>
        /// <param name="evArgs">System_EventArgs</param>
        /// <returns>
        /// void
        /// </returns>
        public void OnClickMoveUp(object sender, EventArgs evArgs)
        {
            // The first row cannot move up.
            if (Datagridunit.CurrentRowIndex == 0)
                return;

            int newsubscript, oldsubscript;
            ToolStripItem toolstripitemold;

            // The item is read from the row by column name before the move.
            toolstripitemold = (ToolStripItem)Datatable.Rows[Datagridunit.CurrentRowIndex]["CL006079"];

            oldsubscript = Datagridunit.CurrentRowIndex;
            newsubscript = Datagridunit.CurrentRowIndex - 1;

            Datatable.MoveRow(newsubscript, oldsubscript);
            Datagridunit.PositionRow(newsubscript);

            oldsubscript = toolstripSettings.Items.IndexOf(toolstripitemold);
            toolstripSettings.Items.RemoveAt(oldsubscript);
            // Example: the item at index 2 is removed and inserted at index 1, so it now comes
            // before the item that was ahead of it.
            oldsubscript--;
            toolstripSettings.Items.Insert(oldsubscript, toolstripitemold);

            return;
        }


        /// <summary>
        /// Prepare controls
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="panel">ExtDesk_Panel</param>
        /// <param name="layout">ExtDesk_Layout</param>
        /// <returns>
        /// void
        /// </returns>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // A new table is built each time the controls are prepared, so it always matches the
            // strip's current items.
            Datatable = new ExtCore_DataTable(context);
            SupportsResizing = true;

            Datatable.CreateColumn(ExtDesk_ToolStripSettings._CL_ImageOff, typeof(System.Drawing.Image));
            Datatable.CreateColumn(ExtDesk_ToolStripSettings._CL_ImageOn, typeof(System.Drawing.Image));
            Datatable.CreateColumn(ExtDesk_ToolStripSettings._CL_Description, typeof(string));
            // This column stores the live ToolStripItem object. The move handlers use it to find
            // the item in the strip, and no grid column is created for it.
            Datatable.CreateColumn(ExtDesk_ToolStripSettings._CL_ToolStripItem, typeof(ToolStripItem));

            Text = "ToolStrip Properties";

            ToolStripItem toolstripitem;
            ExtDesk_ToolStripButton toolstripbutton;
            System.Data.DataRow datarow;

            for (int i = 0; i < toolstripSettings.Items.Count; i++)
            {
                toolstripitem = toolstripSettings.Items[i];

                datarow = Datatable.NewRow();
                // Buttons in modal use show their modal off and on icons and off tooltip. Other
                // buttons show their Image, or a transparent placeholder when Image is null, with
                // a transparent alternate image. Separators show a vertical-bar icon and the text
                // "Separator".
                if (toolstripitem is ExtDesk_ToolStripButton)
                {
                    toolstripbutton = (ExtDesk_ToolStripButton)toolstripitem;
                    if (toolstripbutton.ModalUse)
                    {
                        datarow[ExtDesk_ToolStripSettings._CL_ImageOff] = toolstripbutton.ModalIconOff;
                        datarow[ExtDesk_ToolStripSettings._CL_ImageOn] = toolstripbutton.ModalIconOn;
                        datarow[ExtDesk_ToolStripSettings._CL_Description] = toolstripbutton.ModalToolTipOff;
                    }
                    else
                    {
                        if (toolstripbutton.Image == null)
                            datarow[ExtDesk_ToolStripSettings._CL_ImageOff] = ExtDesk_Icon.transparent16;
                        else
                            datarow[ExtDesk_ToolStripSettings._CL_ImageOff] = toolstripbutton.Image;
                        datarow[ExtDesk_ToolStripSettings._CL_ImageOn] = ExtDesk_Icon.transparent16;
                        datarow[ExtDesk_ToolStripSettings._CL_Description] = toolstripbutton.ToolTipText;
                    }
                }
                else if (toolstripitem is ExtDesk_ToolStripSeparator)
                {
                    datarow[ExtDesk_ToolStripSettings._CL_ImageOff] = ExtDesk_Icon.bar_ver_b16;
                    datarow[ExtDesk_ToolStripSettings._CL_ImageOn] = ExtDesk_Icon.transparent16;
                    datarow[ExtDesk_ToolStripSettings._CL_Description] = "Separator";
                }

                // Every item gets a row with its object reference, whatever its type. Items that
                // are neither buttons nor separators leave the three display columns unset.
                datarow[ExtDesk_ToolStripSettings._CL_ToolStripItem] = toolstripitem;
                Datatable.Rows.Add(datarow);
            }


            layout.OpenColumn();
            Datagridunit = layout.CreateDataGridUnit(400, 300);
            layout.CloseColumn();

            Datagridunit.PrepareBase();
            // Sorting is turned off so that grid rows stay in strip order, because the move
            // handlers work from CurrentRowIndex.
            Datagridunit.ChangeThisJim_SetAllowSorting(false);
            Datagridunit.SetDataSource(Datatable);
            Datagridunit.AnchorAllSides();

            Datagridunit.CaptionText = "Toolstrip Items";
            Datagridunit.ReadOnly = false;
            Datagridunit.PrepareHandlers();

            // Only columns 1 to 3 are displayed, which are the two images and the description.
            Datagridunit.CreateImageColumn(1, ExtDesk_ToolStripSettings._CL_ImageOff,
                "Primary Image", 50, null, false);

            Datagridunit.CreateImageColumn(2, ExtDesk_ToolStripSettings._CL_ImageOn,
                "Alternate Image", 50, null, false);

            Datagridunit.CreateTextBoxColumn(3, ExtDesk_ToolStripSettings._CL_Description,
                "Description", 300);

            return;
        }


        /// <summary>
        /// Prepare standard toolstrip
        /// </summary>
        /// <param name="toolstrip"></param>
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            // Each button calls its move handler directly through an EventHandler.
            toolstrip.AddButton ( "Move Up" , "Move button closer to the start of the tool strip." ,
                ExtDesk_Icon.arrowup_green16, new EventHandler(OnClickMoveUp));
            toolstrip.AddButton ( "Move Down" , "Move button closer to the end of the tool strip." ,
                ExtDesk_Icon.arrowdown_green16, new EventHandler(OnClickMoveDown));
        }
    }
}
