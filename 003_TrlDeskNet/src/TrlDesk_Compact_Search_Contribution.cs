/*
 * Hosts a contribution search-criteria editor in a resizable tool window. PrepareControls takes
 * the search root from the contribution table, checks that it is a master root, binds it back to
 * that table and places it in a container panel. The search root reports its own size changes, and
 * ResizeSearchPanel uses them to keep the container tall enough for the criteria while leaving
 * room in the main panel. The toolbar Reset button clears the criteria.
 */
using System;
using TrlCore;
using ExtCore;
using System.Windows.Forms;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Search_Contribution : TrlDesk_Panel_Info
    {
        public ExtDesk_Panel PanelSearch;
        public ExtDesk_SearchRoot SearchRoot;
        public TrlCore_SqlTable_Contribution sqlcontribution;

        /// <summary>
        /// Starting height, in pixels, for both the window and the container panel.
        /// </summary>
        public int MinimumSearchPanelHeight = 360;
        public int ParticipantVoterId = 0;
        public int SubjectVoterId = 0;

        public int VoterID;

        public TrlDesk_Compact_Search_Contribution(TrlCore_Context context,
                                          Control controlOwner)
            : base(context, controlOwner)
        {
            this.WindowId = 51848;
            this.WindowPreferenceVersion = 1;
            this.ShowToolStrip = true;
        }
        public void OnClickClear(object sender, EventArgs eventargs)
        {
            this.SearchRoot.Clear();
        }
        public void OnSearchPanelSizeChanged(object sender, EventArgs eventargs)
        {
            ResizeSearchPanel();
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Width = 800;
            base.Height = this.MinimumSearchPanelHeight;
            PrepareTable();

            this.Text = "Search Criteria - Contributions";
            this.SupportsResizing = true;
            this.ToolWindow = true;

            this.PanelSearch = new ExtDesk_Panel(context);
            this.PanelSearch.Text = "panelSearchContainer";
            this.PanelSearch.BorderStyle = BorderStyle.None;
            this.PanelSearch.AutoScroll = false;
            this.PanelSearch.Width = 780;
            this.PanelSearch.Height = this.MinimumSearchPanelHeight;
            this.PanelSearch.Height = this.MinimumSearchPanelHeight;
            this.PanelSearch.Dock = DockStyle.Fill;

            // sqlcontribution must be set before PrepareControls runs, since the search root comes
            // from it.
            SearchRoot = sqlcontribution.GetSearchRoot();

            // Only a master root with no parent master is accepted; anything else throws before
            // the root is added to the panel.
            if (this.SearchRoot.searchrootMaster != null) throw new ExtCore_Exception(null);
            if (!this.SearchRoot.IsMasterRoot) throw new ExtCore_Exception(null);
            this.SearchRoot.sqltable = sqlcontribution;
            this.SearchRoot.Size = this.PanelSearch.Size;
            // Lets the search root call back when its content grows or shrinks, so the container
            // height follows it.
            this.SearchRoot.InformParentOfSizeChange = new EventHandler(OnSearchPanelSizeChanged);
            this.SearchRoot.AnchorAllSides();
            this.PanelSearch.Controls.Add(this.SearchRoot);
            panel.Controls.Add(this.PanelSearch);
            ResizeSearchPanel();
        }
        public void PrepareTable()
        {
        }
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            toolstrip.AddButton("Reset", "Remove search criteria.", ExtDesk_Icon.cleanup16, new EventHandler(OnClickClear));
        }
        /// <summary>
        /// Sizes the container to the search root's largest size plus 17 pixels while keeping at
        /// least 100 pixels of the main panel free. Example: with a main panel of 400 and a root
        /// maximum of 300, the height is 317, leaving 83, so it is cut to 300. That height is
        /// applied only if the container is already at least 300 tall; otherwise the container
        /// keeps its current height.
        /// </summary>
        public void ResizeSearchPanel()
        {
            int SearchRootHeight = SearchRoot.GetMaxSize().Height + 10;
            int intHeight;
            intHeight = SearchRootHeight;
            intHeight = intHeight + 7;

            int NewPanelMainHeight = this.PanelMain.Height - intHeight;
            if (NewPanelMainHeight < 100)
            {
                intHeight = this.PanelMain.Height - 100;
                if (intHeight > this.PanelSearch.Height)
                    return;
            }
            this.PanelSearch.Height = intHeight;
        }
        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }
        public override void VerifyParameters() { }
    }
}
