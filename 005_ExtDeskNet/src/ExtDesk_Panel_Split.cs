/*
 * Adds a toolbar to a form panel with three toggle buttons that switch a split container between
 * both panels, panel 1 alone and panel 2 alone. PrepareControls creates the container and reads
 * Orientation. PrepareToolStrip creates the buttons, builds their descriptions from the two labels
 * and wires each button to one of the three OnClickSetView handlers. Each handler sets the
 * collapsed flags and the button check marks together, so the view shown and the checked button
 * stay in step. OnResize does nothing until PrepareControls has created the container.
 */
using System;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Panel_Split : ExtDesk_Panel_Form
    {
        public ExtDesk_SplitContainer SplitContainer { get; set; }

        /// <summary>
        /// Copied onto the split container only when PrepareControls runs, so it must be set before
        /// then; later changes do not reach an existing container.
        /// </summary>
        public Orientation Orientation { get; set; }

        private ExtDesk_ToolStripButton StripButton_Panel1 { get; set; }

        private ExtDesk_ToolStripButton StripButton_Panel2 { get; set; }

        private ExtDesk_ToolStripButton StripButton_ViewSplit { get; set; }

        /// <summary>
        /// Both labels are joined into the button descriptions when PrepareToolStrip runs; changing
        /// them afterwards leaves those descriptions unchanged.
        /// </summary>
        public string Panel1Label { get; set; } = "top";

        public string Panel2Label { get; set; } = "bottom";

        public ExtDesk_Panel_Split(ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            ShowToolStrip = true;
            ShowControlPanel = false;
        }

        /// <summary>
        /// With CheckOnClick on, clicking an already checked button would clear its check mark; the
        /// handler sets it back, so exactly one of the three buttons is left checked.
        /// </summary>
        public void OnClickSetView_Panel1(object sender, EventArgs evArgs)
        {
            SplitContainer.Panel1Collapsed = false;
            SplitContainer.Panel2Collapsed = true;

            StripButton_ViewSplit.Checked = false;
            StripButton_Panel1.Checked = true;
            StripButton_Panel2.Checked = false;
        }

        public void OnClickSetView_Panel2(object sender, EventArgs evArgs)
        {
            SplitContainer.Panel1Collapsed = true;
            SplitContainer.Panel2Collapsed = false;

            StripButton_ViewSplit.Checked = false;
            StripButton_Panel1.Checked = false;
            StripButton_Panel2.Checked = true;
        }


        public void OnClickSetView_Split(object sender, EventArgs evArgs)
        {
            SplitContainer.Panel1Collapsed = false;
            SplitContainer.Panel2Collapsed = false;

            StripButton_ViewSplit.Checked = true;
            StripButton_Panel1.Checked = false;
            StripButton_Panel2.Checked = false;
        }

        /// <summary>
        /// Keeps the splitter at half the panel height, for example a height of 400 puts it at 200.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            // Resize events can arrive before PrepareControls has created the container.
            if (SplitContainer == null)
            {
                return;
            }

            SplitContainer.SplitterDistance = this.Height / 2;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Dock Fill makes the container follow the panel's size, and OnResize then recentres
            // the splitter.
            SplitContainer = new ExtDesk_SplitContainer(context);
            SplitContainer.Orientation = Orientation;
            SplitContainer.Dock = DockStyle.Fill;

            panel.Controls.Add(SplitContainer);
        }

        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            StripButton_ViewSplit = toolstrip.AddButton
            (
                null,
                "When set, both " + Panel1Label + " and " + Panel2Label + " panels are visible.",
                ExtDesk_Icon.mdi_tilehztl16,
                new EventHandler(OnClickSetView_Split)
            );

            // Only the split button starts checked; the two single-panel buttons start clear.
            StripButton_ViewSplit.CheckOnClick = true;
            StripButton_ViewSplit.Checked = true;

            StripButton_Panel1 = toolstrip.AddButton
            (
                null,
                "When set, " + Panel1Label + " panel is visible while " + Panel2Label + " panel is hidden.",
                ExtDesk_Icon.thesaurus_green16,
                new EventHandler(OnClickSetView_Panel1)
            );

            StripButton_Panel1.CheckOnClick = true;

            StripButton_Panel2 = toolstrip.AddButton
            (
                null,
                "When set, " + Panel2Label + " panel is visible while " + Panel1Label + " panel is hidden.",
                ExtDesk_Icon.styles_formatting16,
                new EventHandler(OnClickSetView_Panel2)
            );

            StripButton_Panel2.CheckOnClick = true;
        }
    }
}
