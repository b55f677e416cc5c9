using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Search Unit data structure.<br/>
    /// </summary>
    public partial class ExtDesk_SearchUnit : ExtDesk_SearchPanel
    {

        // *** *** *** *** *** EXPLICIT INCLUDE REQUIRED *** *** *** *** ***

        /// <summary>
        /// ExplicitIncludeRequired.<br/> 
        /// </summary>
        public bool ExplicitIncludeRequired { get; set; }

        // *** *** *** *** *** PREPARED *** *** *** *** ***

        /// <summary>
        /// Determines if search unit has been built.<br/>
        /// </summary>
        public bool UnitBuilt { get; set; }

        // *** *** *** *** *** ON_PAINT_ACTIVE *** *** *** *** ***

        /// <summary>
        /// Prevent OnPaint event from executing more than once.<br/>
        /// </summary>
        public bool OnPaintActive { get; set; }

        // *** *** *** *** *** PREPARE_STARTED *** *** *** *** ***

        public bool PrepareStarted { get; set; }

        // *** *** *** *** *** PREPARE_COMPLETED *** *** *** *** ***

        public bool PrepareCompleted { get; set; }

        // *** *** *** *** *** DEFER_PREPARE *** *** *** *** ***

        /// <summary>
        /// Allow prepare to be invoked from OnPaint, Add new instance syntax creates delayed search unit.<br/>
        /// This allows the controls scan within search unit prepare to gather information relative to lookups.<br/>
        /// </summary>
        public bool DeferPrepare { get; set; } = true;

        // *** *** *** *** *** EVENT_HANDLER_BUILD_NIT *** *** *** *** ***

        /// <summary>
        /// If specified, call delegate to prepare form within OnPaint event of search panel source.<br/>
        /// </summary>
        public ExtCore_Delegate_NoParms EventHandler_BuildUnit { get; set; }

        // *** *** *** *** *** EVENT_HANDLER_SET_INITIAL_VALUES *** *** *** *** ***

        public ExtCore_Delegate_NoParms EventHandler_SetInitialValues { get; set; }

        // *** *** *** *** *** SEARCH *** *** *** *** ***

        /// <summary>
        /// Search Panel.<br/>
        /// </summary>
        public ExtDesk_Search search { get; set; }

        // *** *** *** *** *** CTL_SHOW_ACTIVE_ONLY *** *** *** *** ***

        /// <summary>
        /// Toggle show active on only.<br/>
        /// </summary>
        public ExtDesk_ToolStripButton ctlShowActiveOnly { get; set; }

        // *** *** *** *** *** REQUIRED_WIDTH *** *** *** *** ***

        public int RequiredWidth { get; set; }

        // *** *** *** *** *** MARGIN_LEFT *** *** *** *** ***

        public static int MarginLeft { get; set; } = 2;

        // *** *** *** *** *** MARGIN_TOP *** *** *** *** ***

        public static int MarginTop { get; set; } = 0;

        // *** *** *** *** *** MINIMUM_WIDTH *** *** *** *** ***

        public static int MinimumWidth { get; set; } = 380;

        // *** *** *** *** *** HEADING_TEXT *** *** *** *** ***

        /// <summary>
        /// Primary heading associated with the search unit.<br/>
        /// May be used by Search Unit's parent to provide context-sensitive information to the user.<br/>  
        /// </summary>
        public string HeadingText { get; set; }   // *** e.g. Case # 12355 ***

    }
}
