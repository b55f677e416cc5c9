/*
 * Popup that hosts a grid supplied by the caller and lets it fill the panel. The constructor
 * creates a new sqlupdateheader. datagridupdateheader must be set before PrepareControls runs,
 * because that method places it and anchors it.
 */
using ExtCore ;
using Microsoft.Win32 ;
using System.Windows.Forms ;

namespace ExtDeskNet
{
    /// <summary>
    ///  Update datagrid header (column properties common settings )
    /// </summary>
    public class ExtDesk_Compact_UpdateHeader : ExtDesk_Panel_Popup
    {
        #region

        public ExtCore_SqlTable_UpdateHeader sqlupdateheader { get; set; }
        public ExtDesk_DataGridUnit_UpdateHeader datagridupdateheader;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        /// <param name="controlOwner"></param>
        public ExtDesk_Compact_UpdateHeader(ExtCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51966;
            WindowPreferenceVersion = 1;
            sqlupdateheader = new ExtCore_SqlTable_UpdateHeader(context);
        }


        /// <summary>
        /// Prepare controls
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="layout"></param>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;

            layout.OpenColumn();

            // The size is taken from the panel at layout time, leaving margins. For example, a 400
            // by 300 panel gives a 390 by 270 grid, and the anchoring then keeps the grid resizing
            // with the panel.
            layout.PlaceControl(datagridupdateheader, Width - 10, Height - 30);
            datagridupdateheader.AnchorAllSides();

            layout.CloseColumn();

            return;
        }
    }
}
