/*
 * Edits a turf record: a name field bound to the turf table, plus an embedded web browser that is
 * sized to fill the rest of the card and then opened on a workspace-specific mapping page.
 * Validate rejects an empty name and checks the name for duplicates, on create and on rename.
 * Saving goes through StandardApply on the card's turf table.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Turf:TrlDesk_Panel_Card
    {
        public ExtDesk_TextBox ctlTurfName { get; set; }
        public ExtDesk_Maps ctlMaps { get; set; }
        public ExtDesk_WebBrowserPanel BrowserPanel { get; set; }

        public TrlCore_SqlTable_Turf sqlturf { get; set; }

		/// <summary>
		/// The card creates its own turf table and registers it as sqltable, so the base card's
		/// read, apply and delete work on it. The card hides the save button and shows the delete
		/// button.
		/// </summary>
		public TrlDesk_Card_Turf(TrlCore.TrlCore_Context context, object objCreator):base(context, objCreator)
		{
            sqlturf = new TrlCore_SqlTable_Turf(context);

            WindowId = 57821;
            WindowPreferenceVersion = 1;
            this.ShowSaveButton = false;
            this.ShowDeleteButton = true;
            this.sqltable = sqlturf;
        }
        
        public override void ActionApply()
		{
			this.StandardApply();
		}
        
        /// <summary>
        /// Because this is async void, any exception from the awaited browser steps is not seen by
        /// the caller. The browser is placed with the card's full width and the height left below
        /// the current layout position, and it is anchored on every side except the top.
        /// </summary>
        protected override async void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            // Column 1
            layout.OpenColumn();
            ctlTurfName = layout.CreateTextBox("Turf Name", 300, sqlturf.Name, true);
            
            try
            {
                BrowserPanel = new ExtDesk_WebBrowserPanel(context);
                BrowserPanel.ShowToolStripPanel = false;
                BrowserPanel.Text = "Trail Blazer IQ";
                BrowserPanel.TreeNodeImage = ExtDesk_Icon.html16;
                layout.PlaceControl(BrowserPanel, this.Width, this.Height - layout.Top);
                BrowserPanel.AnchorAllButTop();
            }
            catch (System.Exception ex)
            {
                context.global.ProcessException(ex);
            }
            layout.CloseColumn();

            // The browser must be prepared before it can navigate. The host in the address is
            // built from the workspace name.
            await BrowserPanel.PrepareAsync();
            await BrowserPanel.ctlBrowser.NavigateAsync("https://" + context.global.WorkspaceName + ".workspace-maps.example/mapping");
        }
        
        /// <summary>
        /// Runs the duplicate check on a new local turf table that selects only TurfId, so the
        /// card's loaded record is left as it is. Returns 1 after showing an error and 0 when the
        /// name is accepted. Names made only of whitespace count as empty.
        /// </summary>
        public override int Validate()
        {
            TrlCore_SqlTable_Turf sqlturf;
            int dci;

            sqlturf = new TrlCore_SqlTable_Turf(context);

            sqlturf.SelectColumn(sqlturf.TurfId);

            if (ctlTurfName.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError(this, "Please enter a turf name.");
                return 1;
            }
            else
            {
                if (this.CreateNewFlag)
                {
                    sqlturf.AltWhere(sqlturf.Name, "=", ctlTurfName.Text);
                    // A return of 0 from SqlReadConditional is reported as a name that already
                    // exists.
                    dci = sqlturf.SqlReadConditional();

                    if (dci == 0)
                    {
                        ExtDesk_Util.DisplayError(this, "Turf \"" + ctlTurfName.Text + "\" already exists.");
                        return 1;
                    }
                }
                else
                {
                    // When editing, the lookup runs only if the name changed in more than letter
                    // case. For example, renaming "North" to "NORTH" skips the duplicate check.
                    if (ctlTurfName.Modified && ctlTurfName.Text.ToLower() != this.sqlturf.Name.Text.ToLower())
                    {
                        sqlturf.AltWhere(sqlturf.Name, "=", ctlTurfName.Text);
                        dci = sqlturf.SqlReadConditional();

                        if (dci == 0)
                        {
                            ExtDesk_Util.DisplayError(this, "Turf \"" + ctlTurfName.Text + "\" already exists.");
                            return 1;
                        }
                    }
                }

                return 0;
            }
        }
        
        public override void VerifyParameters()
        {
        }

	}
}
