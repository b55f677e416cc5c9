/*
 * Defines three tab pages for a contribution card, each wrapping one panel kept in a public field:
 * an FEC preview, Schedule B and Schedule A. Each page answers IsDataPresent by asking its panel,
 * so that field must be assigned before the call or a NullReferenceException is thrown. The FEC
 * preview page positions and adds its panel in PrepareControls. Each page also exposes its base
 * context as a TrlCore_Context.
 */
using ExtDeskNet;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_TabPage_Contribution_Disclosure_FecPreview : ExtDesk_TabPage_CardComponent
    {
        public TrlDesk_Panel_Contribution_Disclosure_FecPreview fecPreview;

        /// <summary>
        /// Hides the base context with a typed view; the cast throws if the base context is not a
        /// TrlCore_Context.
        /// </summary>
        public TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        } // context

        /// <summary>
        /// The base receives the owning contribution card and the tab caption.
        /// </summary>
        public TrlDesk_TabPage_Contribution_Disclosure_FecPreview(TrlCore_Context context, TrlDesk_Card_Contribution cardContribution)
            : base(context, cardContribution, "FEC Preview")
        {
        } // TrlDesk_TabPage_Contribution_Disclosure_FecPreview

        public override bool IsDataPresent()
        {
            return fecPreview.IsDataPresent();
        }

        public void PrepareControls()
        {
            // The panel sits 5 pixels in from the top-left, keeps its own width and is 5 pixels
            // shorter than the page; on a 400-pixel-high page it is 395 high.
            fecPreview.Location = new Point(5, 5);
            fecPreview.Size = new Size(fecPreview.Width, this.Height - 5);
            fecPreview.AnchorAllButRight();
            // The panel is added to the page only after its size and anchoring are set.
            this.Controls.Add(fecPreview);
        } // PrepareControls


    } // TrlDesk_TabPage_Contribution_Disclosure_FecPreview

    public class TrlDesk_TabPage_Contribution_Disclosure_ScheduleB : ExtDesk_TabPage_CardComponent
    {
        public TrlDesk_Panel_FecScheduleB FecScheduleB;

        public TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        } // context

        public TrlDesk_TabPage_Contribution_Disclosure_ScheduleB(TrlCore_Context context, TrlDesk_Card_Contribution cardContribution)
            : base(context, cardContribution, "Schedule B")
        {
        } // TrlDesk_TabPage_Contribution_Disclosure_ScheduleB

        /// <summary>
        /// Delegates like the preview page; FecScheduleB must be assigned first.
        /// </summary>
        public override bool IsDataPresent()
        {
            return FecScheduleB.IsDataPresent();
        }

        public void PrepareControls()
        {
        } // PrepareControls
    } // TrlDesk_TabPage_Contribution_Disclosure_ScheduleB

    public class TrlDesk_TabPage_Contribution_Disclosure_ScheduleA : ExtDesk_TabPage_CardComponent
    {
        public TrlDesk_Panel_FecScheduleA FecScheduleA;

        public TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        } // context

        public TrlDesk_TabPage_Contribution_Disclosure_ScheduleA(TrlCore_Context context, TrlDesk_Card_Contribution cardContribution)
            : base(context, cardContribution, "Schedule A")
        {
        } // TrlDesk_TabPage_Contribution_Disclosure_ScheduleA

        public override bool IsDataPresent()
        {
            // Delegates to the Schedule A panel, which must be assigned before this call.
            return FecScheduleA.IsDataPresent();
        }

        public void PrepareControls()
        {
        } // PrepareControls

    } // TrlDesk_TabPage_Contribution_Disclosure_ScheduleA
} // TrlDeskNet
