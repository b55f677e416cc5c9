/*
 * Sizes the AlroLor menu form's collapsible panels, opens its startup windows when it loads, and
 * handles clicks on the open-windows tree. OnLoad runs the base load first. It then opens a locked
 * start page, a chat session, an IQ placeholder and a calendar, each only when its flag in the
 * global context (cast to ExtCore_Global) allows. A left click on a tree node either launches a
 * placeholder's form or activates the node's existing form. The OpenWindows.SelectingWindow flag
 * makes clicks that arrive while one is being handled return at once.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
    {
        //==========================================================================================
        //==========================================================================================

        public override void SetMenuHeightsUsingPercentages()
        {
            // i.e Full size at this point in time, before being set by setting proportions.

            int heightFull;
            // When reminders are hidden, only ctlCollapse1 is sized and ctlSplitter3 is left out
            // of the available height; otherwise the height is shared between both collapse
            // panels.
            if(((ExtCore_Global)context.global).HideReminders == true)
            {
                // The available height is the column's client height minus the toolbar and
                // splitter heights. For example, 600 - 25 - 5 = 570, and a HeightAsFraction of 0.4
                // gives (int)228.0 = 228; the cast truncates any fraction.
                heightFull = ctlPanelColumn1.ClientSize.Height - this.ToolStrip_Menu.Height - this.ctlSplitter2.Height;
                this.ctlCollapse1.Height = (int)(heightFull * ctlCollapse1.HeightAsFraction);
            }
            else
            {
                // The extra splitter is subtracted because a second panel is shown. Each fraction
                // is applied to heightFull on its own, so the two heights together depend on how
                // the fractions sum.
                heightFull = ctlPanelColumn1.ClientSize.Height - this.ToolStrip_Menu.Height - this.ctlSplitter2.Height - this.ctlSplitter3.Height;
                this.ctlCollapse1.Height = (int)(heightFull * ctlCollapse1.HeightAsFraction);
                this.ctlCollapse2.Height = (int)(heightFull * ctlCollapse2.HeightAsFraction);
            }
        }

        //==========================================================================================
        // Shutdown Trail Blazer

        public void ShutDown()
        {
            this.Close();
        }

        //==========================================================================================
        //==========================================================================================
        //==========================================================================================

        public override async void OnLoad(object? sender, EventArgs evArgs)
        {
            ExtDesk_Form_Menu objWork = base.globalDesk.formMain;
            TrlDesk_Panel_Widget_StartPage? panelStartPage = null;

            try
            {
                // Base form menu creates the generic window item tree nodes.
                // Base form intializes the defined menu toolstrip.

                base.OnLoad(sender, evArgs);

                // Now add the AlroLor module specific startup stuff

                if (((ExtCore_Global)context.global).IsRunningInProtectedEnvironment == false)
                {
                    // The start page is created only outside a protected environment; it is locked
                    // and prepared before it is launched as an MDI child, then kept in StartPage.
                    panelStartPage = new TrlDesk_Panel_Widget_StartPage(this.context, null);
                    panelStartPage.Locked = true;

                    // Because this is awaited, the chat, IQ, calendar and auto-start steps run
                    // only after the start page is prepared; as OnLoad is async void, its caller
                    // does not wait for any of this.
                    await panelStartPage.PrepareAsync();
                    panelStartPage.LaunchAsMDIForm(null);

                    this.StartPage = panelStartPage;
                }

                if (((ExtCore_Global)context.global).Developer == true)
                {
                    // A chat session is opened only when the Developer flag is set.
                    await TrlDesk_ChatSupport.CreateChatSession(sender);
                }

                // If running in internal marketing mode, create the calendar.

                bool createdCalendar = true;

                if (((ExtCore_Global)context.global).IsRunningInProtectedEnvironment == false)
                {
                    if ((context.global.IQModuleActive == true) && (context.global.CanvassingModuleActive == false))
                    {
                        // Only a placeholder node is registered here; no IQ form exists until the
                        // node is left-clicked, when its launch handler runs PrepareIQSession.
                        var placeholderIQ = OpenWindows.CreatePlaceholder("Trail Blazer IQ", ExtDesk_Icon.html16, TrlDesk_IqSupport.PrepareIQSession);
                        placeholderIQ.LockWindow = true;
                    }
                }

                if (((ExtCore_Global)context.global).IsInternalMarketingMode == true)
                {
                    this.FormCalendar = new TrlDesk_Card_Calendar(context, this);
                    this.FormCalendar.Prepare();
                    this.FormCalendar.LaunchAsMDIForm(null);
                    this.FormCalendar.Locked = true;
                    this.FormCalendar.Button_Cancel.Enabled = false;     // Cannot close it, must leave open

                    // Verify runs after the calendar is launched, so OpenWindows is checked with
                    // the calendar window in place before its tree node is stored.
                    this.OpenWindows.Verify();

                    this.TreeNodeCalendar = this.FormCalendar.WindowTreeNode;
                }
                else if (context.global.CalendarModuleActive == true)
                {
                    createdCalendar = false;
                }

                // Auto start sessions err if previously closed, ignore this and continue....

                if (((ExtCore_Global)context.global).BypassAutoStartSessions == false) AutoStartSessions();

                // Select and activate one of the newly added nodes...
                // If inactive, the node will activate.

                if (ctlOpenWindows.Nodes.Count > 0)
                {
                    // The first tree node is selected and its form activated, so the window list
                    // opens with the first entry current.
                    ctlOpenWindows.SelectedNode = ctlOpenWindows.Nodes[0];
                    var node = (ExtDesk_WindowTreeNode)ctlOpenWindows.SelectedNode;

                    var form = node.WindowForm;
                    form.Activate();
                }

                this.OpenWindows.Verify();
            }
            catch (Exception e)
            {
                // An exception at any step skips every later step of the load and is reported
                // through ProcessException_Core instead of propagating.
                ExtCore_Util.ProcessException_Core(context, e);
            }
        }

        //==========================================================================================
        //==========================================================================================
        // Note that this is not an override for OnTreeNodeMouseClick

        private async void OnTreeNodeMouseClick_OpenWindows(object? sender, TreeNodeMouseClickEventArgs eventargs)
        {
            // This local context, taken from the sender, hides the form's own context and is the
            // one used for error reporting below.
            var context = (TrlCore_Context)sender.GetContext()!;

            // Re-entry guard: a click that arrives while another is still being handled, for
            // example during the awaited launch, returns at once.
            if (OpenWindows.SelectingWindow == true) return;
            OpenWindows.SelectingWindow = true;

            try
            {
                var node = (ExtDesk_WindowTreeNode)eventargs.Node;

                if (eventargs.Button == MouseButtons.Left)
                {
                    // A placeholder node has no live window yet, so launching it creates the
                    // form and marks it FormCreated.
                    if (node.Status == ExtDesk_WindowTreeNodeStatus.Placeholder)
                    {
                        OpenWindows.SelectedNode = node;
                        // The node is selected before its launch handler is awaited, so the tree
                        // shows the choice while the form is being created.
                        await node.LaunchEventHandler(node, new EventArgs());

                        // A launch handler that leaves WindowForm null is treated as an error
                        // rather than marking the node FormCreated.
                        if (node.WindowForm == null) throw new ExtCore_Exception($"Error: WindowForm is null after launching form for {node.Text}");

                        node.Status = ExtDesk_WindowTreeNodeStatus.FormCreated;
                    }
                    else
                    {
                        OpenWindows.SelectedNode = node;
                        // For a node that already has a form, the form is activated and focused,
                        // and the window list is then verified.
                        node.WindowForm.Activate();
                        node.WindowForm.Focus();
                        OpenWindows.Verify();
                    }


                }
                // A right click opens a context menu at the click position, relative to
                // OpenWindows; its single item passes the node to OnClick_UpdateWindowTitle.
                if (eventargs.Button == MouseButtons.Right)
                {
                    var context_menu = OpenWindows.CreateContextMenuStrip();

                    context_menu.CreateMenuItem("Update Window Title...", node, OnClick_UpdateWindowTitle);
                    context_menu.Show(OpenWindows, new Point(eventargs.X, eventargs.Y));
                }
            }
            catch (Exception e)
            {
                ExtCore_Util.ProcessException_Core(context, e);
            }

            finally
            {
                // The flag is cleared in finally, so a failed launch does not block later clicks.
                OpenWindows.SelectingWindow = false;
            }
        }

        //==========================================================================================
        // Intended to size the backgrounds.

        protected void SizeClientBG(object sender, EventArgs eventargs)
        {
            var clientDesk = this.globalDesk.MdiClient;

            // Invalidating the MDI client makes it repaint its background; sender and event
            // arguments are not used.
            clientDesk.Invalidate();
        }
    }
}
