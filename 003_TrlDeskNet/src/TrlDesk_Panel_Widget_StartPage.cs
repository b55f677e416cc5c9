using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Timers;

namespace TrlDeskNet
{
    /// <summary>
    /// StartPage widget panel
    /// </summary>
    public class TrlDesk_Panel_Widget_StartPage : TrlDesk_Panel_Form
    {
        public ExtDesk_TabControl ctlTabControl;            /* tab control for tab pages: projects, campaign, reports, rav, events, remember, coordinate, geo        */
        private ExtDesk_ToolStrip ctlToolStrip;             /* toolstrip to host url combobox and webbrowser buttons */
        private ExtDesk_ToolStripComboBox ctlToolUrl;       /* url to browse                                        */
        public ExtDesk_WebBrowser ctlBrowser;               /* web browser for main campaign page                   */

        public bool ProcessingTimerEvent = false;
        public int WebsiteRefreshCounter = 0;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so the
        /// refresh handler runs off the thread that owns the browser control.
        /// </summary>
        System.Timers.Timer StartPageTimer = new System.Timers.Timer();


        public TrlDesk_Panel_Widget_StartPage(TrlCore_Context context, object objOwner) : base(context, objOwner)
        {
            ctlToolStrip = new ExtDesk_ToolStrip(context);
            SupportsResizing = true;
            PreventFormClose = true;
            TreeNodeImage = ExtDesk_Icon.views16;
        }


        /// <summary>
        /// Deserialize the properties of this object from xml  
        /// </summary>
        /// <param name="panelContainer"></param>
        /// <param name="xmlelementProperties"></param>
        public override void DeserializeProperties(
            ExtDesk_Panel panelContainer,
            ExtCore_XmlElement xmlelementProperties)
        {
        }


        public string GetDashboardURL()
        {
            string url = "https://www.dashboard-host.example/dashboard/?";
            // The database name is lower-cased before it goes into the query string, so the
            // dashboard sees the same dbname however the name is cased locally.
            url = url + "dbname=" + this.context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower();

            // The campaign and PAC modes report FecFiler only while the filing module is active and
            // otherwise fall back to Political, the same value as the default case.
            switch (this.context.global.ApplMode)
            {
                case (int)TrlCore_Enum_ApplMode.CampaignManager:
                case (int)TrlCore_Enum_ApplMode.PACManager:
                    if (this.context.global.FecFilingModuleActive)
                        url += "&apptype=FecFiler";
                    else
                        url += "&apptype=Political";
                    break;
                case (int)TrlCore_Enum_ApplMode.ProfessionalEdition:
                    url += "&apptype=Professional";
                    break;
                case (int)TrlCore_Enum_ApplMode.NonProfit:
                    url += "&apptype=Nonprofit";
                    break;
                default:
                    url += "&apptype=Political";
                    break;
            }
            return url;
        }


        /// <summary>
        /// Change the browser url
        /// </summary>
        /// <param name="strUrl">Url</param>
        public void Go(string strUrl)
        {
            Cursor cursorOld = Cursor.Current;
            try
            {
                // Nothing is navigated while the URL box is empty. The check is on the box's
                // current text, not on strUrl.
                if (!this.ctlToolUrl.Text.Equals(""))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Add the target site
                    int iIndex = this.ctlToolUrl.FindStringExact(strUrl);
                    // A URL not yet in the drop-down list is added first, so each address appears
                    // once and the box always shows the selected URL.
                    if (iIndex == -1)
                    {
                        this.ctlToolUrl.Items.Add(new ExtDesk_ListBoxItem(context, strUrl, strUrl));
                        this.ctlToolUrl.SelectedIndex = this.ctlToolUrl.FindStringExact(strUrl);
                    }
                    else
                        this.ctlToolUrl.SelectedIndex = iIndex;

                    // Navigate
                    this.ctlBrowser.Navigate(strUrl);
                }
            }
            finally
            {
                Cursor.Current = cursorOld;
            }
        }


        /// <summary>
        /// Onclick create a widget 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>
        public static void OnClick_CreateWidget(
            object sender, 
            EventArgs evArgs)
        {
            TrlCore_Context context;
            context = (TrlCore_Context)sender.GetContext();
        }


        /// <summary>
        /// Request to update form when document is completed loading
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="webbrowserdocumentcompletedeventargs"></param>
        public void OnCompleted(object sender, WebBrowserDocumentCompletedEventArgs webbrowserdocumentcompletedeventargs)
        {
            // Skips document-completed events that fire while the panel is still being prepared.
            if (this.Initializing)
                return;

            this.ctlToolUrl.Text = this.ctlBrowser.Source.ToString();
        }


        /// <summary>
        /// Control the panel closing.
        /// If LockedForEditing then cancel close.
        /// </summary>
        /// <param name="sender">Object sending event</param>
        /// <param name="formclosingeventargs">Event arguments</param>
        public override void OnFormClosing(object sender, FormClosingEventArgs formclosingeventargs)
        {
            // A locked Start Page cancels the close. Only an unlocked page passes on to the base
            // closing logic.
            if (this.Locked)
            {
                ExtDesk_MessageBox.DisplayInfo(this, "The Start Page is locked and cannot be closed.");
                formclosingeventargs.Cancel = true;
            }
            else
                base.OnFormClosing(sender, formclosingeventargs);
        }


        /// <summary>
        /// Drag a clone of this to the design screen. Supplement from control toolbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="mouseeventargs"></param>
        public static void OnMouseMove_Drag(
            object sender, 
            MouseEventArgs mouseeventargs)
        {
        }


        /// <summary>
        ///  Has the timer elapsed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="elapsedeventargs"></param>
        private void OnTimerRefreshPage(object sender, ElapsedEventArgs elapsedeventargs)
        {
            // Re-entry guard: if a previous tick is still running when the next one fires, the new
            // tick is dropped instead of overlapping. The flag is a plain bool, so two ticks
            // arriving at the same moment can both pass this check.
            if (ProcessingTimerEvent)
                return;

            ProcessingTimerEvent = true;
            try
            {
                this.WebsiteRefreshCounter = this.WebsiteRefreshCounter + 1;
                // The dashboard reloads only on every third tick. With the ten-minute interval set
                // in PrepareControlsAsync, that is one reload every 30 minutes, while Checkpoint
                // runs on every tick.
                if (this.WebsiteRefreshCounter == 3)
                {
                    // A failed navigation is swallowed so that the counter still resets and
                    // Checkpoint still runs on this tick.
                    try
                    {
                        this.ctlBrowser.Navigate(this.GetDashboardURL());
                    }
                    catch (Exception)
                    {
                    }

                    this.WebsiteRefreshCounter = 0;
                }

                // Runs on every tick, whether or not the page was reloaded.
                this.context.GlobalDesk().Checkpoint();
            }
            finally
            {
                // Cleared in finally so that an exception from Checkpoint cannot leave the guard
                // set and block every later tick.
                ProcessingTimerEvent = false;
            }
        }


        /// <summary>
        /// OnToolResize - resize the url combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>
        private void OnToolResize(object sender, EventArgs evArgs)
        {
        }


        /// <summary>   
        /// PrepareToolStrip - Setup toolstrip
        /// </summary>
        public void Prepare_ToolStripBrowser()
        {
            // Must run before Go or OnCompleted, because both dereference ctlToolUrl.
            this.ctlToolUrl = this.ctlToolStrip.AddComboBox();
            this.ctlToolUrl.AutoSize = false;
            this.ctlToolUrl.Overflow = ToolStripItemOverflow.Never;
            this.ctlToolUrl.Width = 350;
            this.ctlToolUrl.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.ctlToolUrl.AutoCompleteSource = AutoCompleteSource.HistoryList;
            this.ctlToolUrl.Size = new Size(350, 38);
            this.ctlToolUrl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }


        /// <summary>
        /// Prepare controls
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="layout"></param>
        protected override async Task<int> PrepareControlsAsync(
            ExtDesk_Panel panel,
            ExtDesk_Layout layout)
        {
            // Prevent selected index change during initialization
            this.Initializing = true;

            // Browser setup
            if (this.context.global.ExperimentalMenu)
                this.Text = "System Information";
            else
                this.Text = "Start Page";

            // The browser is created with the dashboard URL straight away, so the first page load
            // does not wait for the timer.
            this.ctlBrowser = await layout.CreateWebBrowserAsync(this.Width - 40, 445, this.GetDashboardURL());

            this.ShowContextMenu = false;
            this.ctlBrowser.Dock = DockStyle.Fill;
            this.ctlBrowser.ScriptErrorsSuppressed = true;
            // Cleared only once the browser exists, so OnCompleted ignores any load that finishes
            // before this point.
            this.Initializing = false;
            StartPageTimer.Elapsed += OnTimerRefreshPage;
            // 600000 ms is 10 minutes. The actual reload happens every third tick.
            StartPageTimer.Interval = 600000;  //Check every 10 minutes
            StartPageTimer.Enabled = true;
            // Keeps the timer reachable until at least this point, so the garbage collector does
            // not collect it before it is first enabled.
            System.GC.KeepAlive(StartPageTimer);
            return 0;
        }


        public virtual void RefreshFeed()
        {
        }


        /// <summary>
        /// SizeComboBox
        /// </summary>
        public void SizeComboBox()
        {
            this.ctlToolUrl.Width = Math.Max(0,350);
        }
    }
}
