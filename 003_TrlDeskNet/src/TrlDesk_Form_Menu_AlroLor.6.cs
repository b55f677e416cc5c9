/*
 * Builds the navigation tree of a desktop menu form. Each PrepareControls_Tree_* method adds
 * labeled nodes under the node it is given, and each node is tied to a launcher delegate and an
 * icon. Most branches are gated by flags on context.global, such as permissions, active modules
 * and Developer, so different users see different trees. PrepareControls_Tree_Fec binds TreeView
 * to ctlTreeMenu and builds its top-level groups inside BeginUpdate/EndUpdate, handing each group
 * to the Fec_*, Disclosure and Internal builders. Communications delegates to Email, Dashboard
 * reads saved dashboards from the sqldashboard table, and CreateNewReport is the click handler
 * behind one Disclosure entry.
 */
namespace TrlDeskNet
{
    using System;
	using System.Data;
	using System.Windows.Forms;

	using ExtDeskNet;

    using ExtDeskNet = ExtDeskNet;

    /// <summary>
    /// Summary description for TrlDesk_Form_Menu_AlroLor.
    /// </summary>
    public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
	{
		/// <summary>
		/// The Configuration entry needs AllowUpdate_Security, and the Metric Displays group needs
		/// MetricDisplaysModuleActive. The two checks are independent, so either part can appear
		/// alone, and with both flags false treenodeBase gets no children at all.
		/// </summary>
		public void PrepareControls_Tree_Committee(ExtDeskNet.ExtDesk_TreeNode    treenodeBase)
		{
            if (context.global.AllowUpdate_Security)
            {
                treenodeBase.Create("Configuration",                new EventHandler(TrlDesk_Card_Committee.Launch),           ExtDesk_Icon.properties16);
            }

            if (context.global.MetricDisplaysModuleActive)
            {
                // CreateGroup returns the new child node, so the four Create calls below nest
                // under "Metric Displays" rather than under treenodeBase. They all launch the same
                // committee metrics view in its New, Default, Saved and Predefined modes.
                ExtDeskNet.ExtDesk_TreeNode nodeDisplays = treenodeBase.CreateGroup("Metric Displays",           ExtDesk_Icon.statistics16);
                nodeDisplays.Create("New",                                          new EventHandler(TrlDesk_Compact_CommitteeMetrics.LaunchNew),         ExtDesk_Icon.wizard16);
                nodeDisplays.Create("Default",                                      new EventHandler(TrlDesk_Compact_CommitteeMetrics.LaunchDefault),     ExtDesk_Icon.statistics16);
                nodeDisplays.Create("Saved",                                        new EventHandler(TrlDesk_Compact_CommitteeMetrics.LaunchSaved),       ExtDesk_Icon.statistics16);
                nodeDisplays.Create("Predefined",                                   new EventHandler(TrlDesk_Compact_CommitteeMetrics.LaunchPredefined),  ExtDesk_Icon.statistics16);
            }
        }
        
		/// <summary>
		/// Each campaign group needs two flags because the checks are nested. Email needs
		/// EmailCampaignModuleActive and AllowBroadcast, and Text needs AllowTextBroadcast and
		/// Developer. For example, with the email module active but AllowBroadcast false, no Email
		/// Campaigns group is created, not even an empty one.
		/// </summary>
		public void PrepareControls_Tree_Communications(ExtDeskNet.ExtDesk_TreeNode    treenodeBase)
		{
            if (context.global.EmailCampaignModuleActive)
            {
                if (context.global.AllowBroadcast)
                {
                    ExtDeskNet.ExtDesk_TreeNode nodeEmail = treenodeBase.CreateGroup("Email Campaigns",  ExtDesk_Icon.sent_mail16);
                    // The new group, not treenodeBase, is passed on, so every email entry built by
                    // PrepareControls_Tree_Email lands inside "Email Campaigns".
                    PrepareControls_Tree_Email(nodeEmail);
                }
            }
            
            // 09/18/23 BEG "SMS" becomes "Text"
            if (context.global.AllowTextBroadcast)
            {
                if (context.global.Developer)
                {
                    ExtDeskNet.ExtDesk_TreeNode nodeSms   = treenodeBase.CreateGroup("[Internal] Text Campaigns", ExtDesk_Icon.sent_mail16);
                    // As with email, the text campaign entries are built into the freshly created
                    // group, which only developers with text broadcast rights see.
                    PrepareControls_Tree_Sms(nodeSms);
                }
            }
            // 09/18/23 END "SMS" becomes "Text"
        }

        /// <summary>
        /// Children are added in a fixed order: New Dashboard, one node per saved dashboard,
        /// Accessories, Lists, an optional web launcher, Metrics, and finally the Developer-only
        /// Misc group. Reordering these calls reorders the menu. The first Create takes a tree-node
        /// delegate and also passes treenodeBase along with it.
        /// </summary>
        public void PrepareControls_Tree_Dashboard(ExtDeskNet.ExtDesk_TreeNode treenodeBase)
		{
            treenodeBase.Create("New Dashboard",    new ExtDesk_Delegate_TreeNode(OnClick_DashBoard_New),  treenodeBase, ExtDesk_Icon.wizard16);

            //---------------------------------------------------------------------
            // Saved Dashboard list.
            //---------------------------------------------------------------------
            for (int rows = 0; rows < context.global.sqldatabasePrimary.sqldashboard.dtable.Rows.Count; ++rows)
            {
                // GetData loads the given row into the sqldashboard field accessors. IsTemplate,
                // TableType, Name and DashboardId all read that current row, so they must be
                // read after this call and before the next one.
                context.global.sqldatabasePrimary.sqldashboard.GetData(rows);
                // 09/22/23 Exclude TEMPLATE type dashboards
                if (context.global.sqldatabasePrimary.sqldashboard.IsTemplate.Data)
                    continue;
				// 09/22/23 Exclude DEFAULT dashboards
				if (context.global.sqldatabasePrimary.sqldashboard.TableType.Data != 0)
					continue;
                // Only rows that are not templates and have TableType 0 reach this point. For
                // example, with rows A (IsTemplate true), B (TableType 2) and C (not a template,
                // TableType 0), only C becomes a node. Each node is labeled with the row's Name
                // and carries its DashboardId, so the async handler knows which saved dashboard to
                // open.
                treenodeBase.Create(context.global.sqldatabasePrimary.sqldashboard.Name.Text, new AsyncTreeNodeEventHandler(OnClick_DashBoard_OpenExisting),  context.global.sqldatabasePrimary.sqldashboard.DashboardId.Data,  ExtDesk_Icon.views16);
			}

            //---------------------------------------------------------------------
            // Accessories menu
            //---------------------------------------------------------------------
            ExtDeskNet.ExtDesk_TreeNode nodeAccessories = treenodeBase.CreateGroup("Accessories");
            // Accessory entries give Create a delegate that returns a dashboard instance, plus
            // treenodeBase, instead of a plain EventHandler. That is the same pattern the Lists
            // and Metrics entries use below.
            nodeAccessories.Create("Notepad",           new ExtDesk_Delegate_GetDashboardInstance(  ExtDeskNet.ExtDesk_RichTextPanel.GetDashboardInstance),              treenodeBase, ExtDesk_Icon.notepad16);
            nodeAccessories.Create("Trail Blazer IQ",   new ExtDesk_Delegate_GetDashboardInstance(  ExtDesk_WebBrowserPanel.GetDashboardInstance_SybeTroIQ),  treenodeBase, ExtDesk_Icon.web_search16);
            nodeAccessories.Create("Web Browser",       new ExtDesk_Delegate_GetDashboardInstance(  ExtDesk_WebBrowserPanel.GetDashboardInstance),                treenodeBase, ExtDesk_Icon.web_search16);

            // These entries appear only for developers, and two of them need one more permission
            // each. Email Monitor also requires AllowBroadcast, and Users - Last Login also
            // requires AllowRead_Security.
            if (context.global.Developer)
            {
                nodeAccessories.Create("Start Page",            new EventHandler(TrlDesk_Panel_Widget_DashBoardStartPage.OnClick_CreateStartPage),      treenodeBase, ExtDesk_Icon.web_search16);
                
                if (context.global.AllowBroadcast)
                        nodeAccessories.Create("[Internal] Email Monitor",      new EventHandler(TrlDesk_Panel_Widget_EmailStats.OnClick_CreateWebStatsWidget),         treenodeBase, ExtDesk_Icon.binoc16);
                if (context.global.AllowRead_Security)
                    nodeAccessories.Create("[Internal] Users - Last Login",     new EventHandler(TrlDesk_Panel_Widget_UserLogIns.OnClick_CreateWidget),                 treenodeBase, ExtDesk_Icon.binoc16);
            }

            //---------------------------------------------------------------------
            // Lists menu
            //---------------------------------------------------------------------
            if (context.global.AllowRead_Voter)
            {
                // The Lists group exists only with AllowRead_Voter. Its first entry's label comes
                // from VoterTitlePlural rather than fixed text. The contribution entries are
                // nested inside this check, so a user with AllowRead_Contribution but without
                // AllowRead_Voter gets no Contributions list here.
                ExtDeskNet.ExtDesk_TreeNode nodeReports = treenodeBase.CreateGroup("Lists", ExtDesk_Icon.group_user16);
                
                // VoterRead
                nodeReports.Create(context.global.VoterTitlePlural, new ExtDesk_Delegate_GetDashboardInstance(TrlDesk_List_Voter.GetDashboardInstance), treenodeBase, ExtDesk_Icon.group_user16);

                // ContributionRead
                if (context.global.AllowRead_Contribution)
                {
                    // Contributions needs both voter and contribution read rights. The four donor
                    // widgets below it also require Developer.
                    nodeReports.Create("Contributions", new ExtDesk_Delegate_GetDashboardInstance(TrlDesk_List_Contribution.GetDashboardInstance), treenodeBase, ExtDesk_Icon.cash_16);
                    if (context.global.Developer)
                    {
                        nodeReports.Create("[Internal] Top Donors",             new ExtDesk_Delegate_GetDashboardInstance(TrlDesk_Panel_Widget_TopContributors.GetDashboardInstance),           treenodeBase, ExtDesk_Icon.binoc16);
                        nodeReports.Create("[Internal] New Donors Since...",    new ExtDesk_Delegate_GetDashboardInstance(TrlDesk_Panel_Widget_NewDonorsSince.GetDashboardInstance),            treenodeBase, ExtDesk_Icon.binoc16);
                        nodeReports.Create("[Internal] Donation This Week",     new ExtDesk_Delegate_GetDashboardInstance(TrlDesk_Panel_Widget_DonationsThisWeek.GetDashboardInstance),         treenodeBase, ExtDesk_Icon.binoc16);
                        nodeReports.Create("[Internal] Campaign Progress By Event", new ExtDesk_Delegate_GetDashboardInstance(TrlDesk_Panel_Widget_CampaignProgressByEvent.GetDashboardInstance), treenodeBase, ExtDesk_Icon.binoc16);
                    }
                }
            }
            // The user name is lowercased before comparing it with two fixed account strings, so
            // the match ignores case. Only those two accounts get the web version launcher, and it
            // sits directly under treenodeBase rather than in a group.
            if (context.global.User.ToLower() == "internal/chris" || context.global.User.ToLower() == "internal/sam")
            {
                treenodeBase.Create("[internal] Launch Web Version", new EventHandler(OnClick_LaunchWebApp), treenodeBase, ExtDesk_Icon.web_server16);
            }
            
            //---------------------------------------------------------------------
            // Metrics menu
            //---------------------------------------------------------------------
            ExtDeskNet.ExtDesk_TreeNode nodeMetrics = treenodeBase.CreateGroup("Metrics", ExtDesk_Icon.pricelist16);
            // The Metrics group is created for every user. Its only entry needs
            // AllowRead_Contribution, so without that right the group has no children. The entry's
            // label comes from GetCommitteeLabel.
            if (context.global.AllowRead_Contribution)
            {
                nodeMetrics.Create(context.global.GetCommitteeLabel(),  new ExtDesk_Delegate_GetDashboardInstance(TrlDesk_Compact_CommitteeMetrics.GetDashboardInstance), treenodeBase, ExtDesk_Icon.pricelist16);
            }

            if (context.global.Developer)
            {
                // Developer-only group of experimental widgets. Like the other dashboard entries,
                // each one passes treenodeBase along with its instance delegate.
                ExtDeskNet.ExtDesk_TreeNode nodeMisc = treenodeBase.CreateGroup("[Internal] Misc.");
                //----------------------------------------------------------------------------
                #region Misc

                nodeMisc.Create("News Feeds",               new ExtDeskNet.ExtDesk_Delegate_GetDashboardInstance(TrlDesk_Panel_Widget_FeedReader.GetDashboardInstance),                treenodeBase, ExtDeskNet.ExtDesk_Icon.binoc16);
                nodeMisc.Create("VisiFire - testing",       new ExtDeskNet.ExtDesk_Delegate_GetDashboardInstance(TrlDesk_Panel_Widget_VisiFireCharts.GetDashboardInstance),            treenodeBase, ExtDeskNet.ExtDesk_Icon.binoc16);
                nodeMisc.Create("[Internal] Donor Retention w/Grid",   new ExtDeskNet.ExtDesk_Delegate_GetDashboardInstance(TrlDesk_Panel_Widget_DonorRetention.GetDashboardInstance),           treenodeBase, ExtDeskNet.ExtDesk_Icon.binoc16);
                nodeMisc.Create("[Internal] Donor Acquisition",    new ExtDeskNet.ExtDesk_Delegate_GetDashboardInstance(TrlDesk_Panel_Widget_DonorAcquisition.GetDashboardInstance),      treenodeBase, ExtDeskNet.ExtDesk_Icon.binoc16);
                var temp = context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower();
                // The dashboard root is expanded only on this Developer path, so for other users
                // its expanded state is left as CreateGroup and the caller set it.
                treenodeBase.Expand();
                #endregion Misc
                //----------------------------------------------------------------------------
            }
        }
        
		/// <summary>
		/// Disclosure entries come from two independent branches, federal filing and state filing,
		/// so a committee with both modules active can see both sets. With neither module active,
		/// nothing is added.
		/// </summary>
		public void PrepareControls_Tree_Disclosure(ExtDeskNet.ExtDesk_TreeNode treenodeBase)
		{
            if (context.global.FecFilingModuleActive)
            {
                int officeSought = context.global.sqlcommitteeLogon.OfficeSought.Data;
                // OfficeSought counts as federal when it is in 10518..10519, equals 10526, or is
                // in 11467..11473, with both range ends included. Traced: 10519 gives true, 10520
                // gives false, 11470 gives true, 11474 gives false.
                bool federalOffice = (officeSought >= 10518 && officeSought <= 10519)
                                  || officeSought == 10526
                                  || (officeSought >= 11467 && officeSought <= 11473);

                if (federalOffice)
                {
                    // "Create New FEC Report" goes through CreateNewReport in this class. "FEC
                    // Reporting" launches the disclosure list directly.
                    treenodeBase.Create("Create New FEC Report",                    new EventHandler(CreateNewReport),          ExtDesk_Icon.balance16);
                    treenodeBase.Create("FEC Reporting",                            new EventHandler(TrlDesk_List_FEC_Disclosure.Launch),       ExtDesk_Icon.balance16);

                    // The two cycle-to-date adjusters and the file converter need
                    // FecFilingModuleActiveAsComponent on top of the federal office check. The
                    // converter entry is created without an icon argument.
                    if (context.global.FecFilingModuleActiveAsComponent)
                    {
                        treenodeBase.Create("FEC FM3 Adjust Cycle-To-Date",         new EventHandler(TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3.Launch),    ExtDesk_Icon.balance16);
                        treenodeBase.Create("FEC FM3xAdjust Cycle-To-Date",         new EventHandler(TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3X.Launch),   ExtDesk_Icon.balance16);
                        treenodeBase.Create("Convert ASCII 28 .fec file to .csv",   new EventHandler(ExtDeskNet.ExtDesk_Util.FileconvertASCII28toComma));
                    }
                }
            }

            if (context.global.StateFilingModuleActive)
            {
                // Developers see every internal state entry whatever state the committee is in.
                // The switch below adds at most one public entry based on the committee's State.
                if (context.global.Developer)
                {
                    treenodeBase.Create("[Internal] State Reporting [NC]",      new EventHandler(TrlDesk_List_DisclosureReport.Launch),     ExtDesk_Icon.balance16);
                    treenodeBase.Create("[Internal] Colorado",                  new EventHandler(TrlDesk_Card_Disclosure_CO.Launch),        ExtDesk_Icon.balance16);
                    treenodeBase.Create("[Internal] Florida",                   new EventHandler(TrlDesk_List_DisclosureReport.Launch),     ExtDesk_Icon.balance16);
                    treenodeBase.Create("[Internal] Louisiana",                 new EventHandler(TrlDesk_Card_Disclosure_LA.Launch),        ExtDesk_Icon.balance16);
                    treenodeBase.Create("[Internal] North Carolina",            new EventHandler(TrlDesk_Card_Disclosure_NC.Launch),        ExtDesk_Icon.balance16);
					treenodeBase.Create("[Internal] Pennsylvania",              new EventHandler(TrlDesk_Card_Disclosure_PA.Launch),        ExtDesk_Icon.balance16);
					treenodeBase.Create("[Internal] Virginia",                  new EventHandler(TrlDesk_Compact_Disclosure_State_VA.Launch),        ExtDesk_Icon.balance16);
                }

                // 08/31/23 BEG
                switch (context.global.sqlcommitteeLogon.State.Text)
                {
                    // The switch compares strings exactly and is case-sensitive. "CA", "FL", "MN"
                    // and "OK" match a case but add nothing, and unlisted or lowercase codes match
                    // no case. For example, a developer whose committee state is "PA" sees both
                    // "[Internal] Pennsylvania" and "Pennsylvania".
                    case "CA":
                        break;
                    case "CO":
						treenodeBase.Create("Colorado",                        new EventHandler(TrlDesk_Card_Disclosure_CO.Launch),         ExtDesk_Icon.balance16);
                        break;
                    case "FL":
                        break;
                    case "LA":
						treenodeBase.Create("Louisiana",                        new EventHandler(TrlDesk_Card_Disclosure_LA.Launch),        ExtDesk_Icon.balance16);
						break;
                    case "MN":
                        break;
                    case "NC":
						// The label for NC is the state text itself, read through
						// context.GlobalDesk() instead of context.global. In this case the node
						// shows "NC" and launches the same report list as the internal NC entries.
						treenodeBase.Create(context.GlobalDesk().sqlcommitteeLogon.State.Text,   new EventHandler(TrlDesk_List_DisclosureReport.Launch),     ExtDesk_Icon.balance16);
						break;
                    case "PA":
						treenodeBase.Create("Pennsylvania",                     new EventHandler(TrlDesk_Card_Disclosure_PA.Launch),        ExtDesk_Icon.balance16);
						break;
                    case "OK":
                        break;
                    case "VA":
                        treenodeBase.Create("Virginia",                         new EventHandler(TrlDesk_Compact_Disclosure_State_VA.Launch),        ExtDesk_Icon.balance16);
                        break;
                }// 08/31/23 END
			}
        }
        #region PrepareControls_Tree(ExtDeskNet.ExtDeskNet.ExtDesk_TreeNode treenodeBase) - DataRefresh, Email, Financial, Lookup, Sms, Utilities, VoterRecord
		/// <summary>
		/// Click handler for "Create New FEC Report". It first checks the Java and FEC tool setup,
		/// and when EnsureJavaAndFECToolAreInstalled returns true it stops before any message or
		/// list appears. Otherwise it shows the explanatory message and then opens the FEC
		/// disclosure list.
		/// </summary>
		private void   CreateNewReport(object sender, System.EventArgs e)
		{
            JavaAndFEC javaAndFec = new JavaAndFEC(context);
            if (javaAndFec.EnsureJavaAndFECToolAreInstalled())
                return;

            string message = "Trail Blazer now automatically saves both the FEC report and its parameters whenever a report is generated. This allows you to easily regenerate the report as you resolve any filing errors.\r\n\r\nPreviously, the 'Create New FEC Report' menu item opened a form to create a new report record. That function has changed: the item now displays this message and then shows a list of existing report records—just like the 'FEC Reporting' menu item. Thus the 'Create New FEC Report' menu item serves no purpose, so will be removed soon.\r\n\r\nTo create a new report record, click the 'New' button in the top toolbar of the report list. To continue working with an existing unfiled report, click one of the highlighted report links.\r\n";
            ExtDeskNet.ExtDesk_MessageBox.DisplayInfo(this, message);

            TrlDesk_List_FEC_Disclosure list = new TrlDesk_List_FEC_Disclosure(context);
			// The list records the form that triggered the click. The cast needs sender to be an
			// ExtDesk_Form, and any other sender throws InvalidCastException before the list
			// opens.
			list.formCreator = (ExtDesk_Form) sender;
            // The list is opened as an MDI child form, passing true to LaunchAsMDIForm.
            list.LaunchAsMDIForm(true);
        }

		/// <summary>
		/// Email entries are added in menu order: four list launchers, an optional developer HTML
		/// cleaner, Tracked Links, Clicked Links and Advanced Merging.
		/// </summary>
		public void PrepareControls_Tree_Email(ExtDeskNet.ExtDesk_TreeNode treenodeBase)
		{
            treenodeBase.Create("Campaigns",            new System.EventHandler(TrlDesk_List_EmailCampaign.Launch),         ExtDesk_Icon.sent_mail16);
            treenodeBase.Create("Domains",              new System.EventHandler(TrlDesk_List_EmailDomain.Launch),           ExtDesk_Icon.sent_mail16);
            treenodeBase.Create("Messages",             new System.EventHandler(TrlDesk_List_EmailMessage.Launch),          ExtDesk_Icon.sent_mail16);
            treenodeBase.Create("Templates",            new System.EventHandler(TrlDesk_List_EmailTemplate.Launch),         ExtDesk_Icon.sent_mail16);
            
            if (context.global.Developer)
				treenodeBase.Create("[Internal] Html Cleaner", new System.EventHandler(TrlDesk_Card_Email_HtmlDocumentCleaner.OnClickLaunch), ExtDesk_Icon.sent_mail16);

			// The node returned by Create is kept so the developer-only Link Report can be added
			// as its child. That makes Tracked Links both a launcher and a parent node.
			ExtDeskNet.ExtDesk_TreeNode nodeLinks     = treenodeBase.Create("Tracked Links",            new System.EventHandler(TrlDesk_List_EmailTrackedLink.Launch),      ExtDesk_Icon.insert_hyperlink16);
            if (context.global.Developer)
                nodeLinks.Create("[int] Link Report", new System.EventHandler(TrlDesk_PrintDoc_LinkTracker.Launch));

			treenodeBase.Create("Clicked Links",        new System.EventHandler(TrlDesk_List_EmailClickedLink.Launch),      ExtDesk_Icon.statistics16);
			treenodeBase.Create("Advanced Merging",     new System.EventHandler(TrlDesk_List_EmailMergeData.Launch),        ExtDesk_Icon.sent_mail16);
        }
        #endregion PrepareControls_Tree(ExtDeskNet.ExtDeskNet.ExtDesk_TreeNode treenodeBase) - DataRefresh, Email, Financial, Lookup, Sms, Utilities, VoterRecord

		/// <summary>
		/// Entry point for the FEC menu. The folder image is registered on both trees, TreeView is
		/// bound to ctlTreeMenu, and each permitted top-level group is created and handed to its
		/// builder. Groups appear in this order: Configuration, Contributors, Banking,
		/// Disbursements, Receipts, FEC Reports, Internal.
		/// </summary>
		public void PrepareControls_Tree_Fec()
		{
            ctlOpenWindows.AddImage(ExtDesk_Icon.folder_closed16);
            // TreeView must be assigned before AddImage, BeginUpdate or CreateGroup, because every
            // later call in this method goes through it.
            TreeView = ctlTreeMenu;
            TreeView.AddImage(ExtDesk_Icon.folder_closed16);
            // BeginUpdate holds off redrawing while the nodes are built. The finally block makes
            // sure EndUpdate runs even if a builder throws, so the tree is not left frozen.
            TreeView.BeginUpdate();

            try
            {
                // nodebase is reused for each group in turn, and each group is complete before the
                // variable moves on to the next one.
                ExtDeskNet.ExtDesk_TreeNode nodebase;

                if (context.global.AllowUpdate_Security)
                {
                    nodebase        = TreeView.CreateGroup("Configuration",        ExtDesk_Icon.generator16);
                    this.PrepareControls_Tree_Fec_Configuration(nodebase);
                }

                if (context.global.AllowRead_Voter)
                {
                    nodebase        = TreeView.CreateGroup("Contributors",         ExtDesk_Icon.group_user16);
                    // Contributors is expanded here before its children are added. Banking and
                    // Disbursements expand themselves inside their own builders.
                    nodebase.Expand();
                    this.PrepareControls_Tree_Fec_Contributors(nodebase);
                }
                
                if (context.global.AllowRead_Financial)
                {
                    nodebase        = TreeView.CreateGroup("Banking",              ExtDesk_Icon.bank16);
                    this.PrepareControls_Tree_Fec_Banking(nodebase);

                    nodebase        = TreeView.CreateGroup("Disbursements",        ExtDesk_Icon.bank_outgoing16);
                    this.PrepareControls_Tree_Fec_Disbursements(nodebase);

                    nodebase        = TreeView.CreateGroup("Receipts",             ExtDesk_Icon.bank_incoming16);
                    this.PrepareControls_Tree_Fec_Receipts(nodebase);
                }


                // This is checked separately from the block above, with the same flag. That keeps
                // FEC Reports after Receipts, and AllowRead_Financial users get both sets of
                // groups.
                if (context.global.AllowRead_Financial)
                {
                    nodebase        = TreeView.CreateGroup("FEC Reports",          ExtDesk_Icon.balance16);
                    this.PrepareControls_Tree_Disclosure(nodebase);
                }

                if (context.global.Developer)
                {
                    // Developer-only group, filled by PrepareControls_Tree_Internal.
                    nodebase        = TreeView.CreateGroup("Internal (Alex/Sam/Chris)", ExtDesk_Icon.generator16);
                    this.PrepareControls_Tree_Internal(nodebase);
                }
            }
            finally
            {
                TreeView.EndUpdate();
            }
        }
        
		/// <summary>
		/// Adds three banking list launchers and then expands the group, so the entries are visible
		/// as soon as the tree is shown.
		/// </summary>
		public void PrepareControls_Tree_Fec_Banking(ExtDeskNet.ExtDesk_TreeNode treenodeBase)
		{
			treenodeBase.Create("Accounts",                                 new System.EventHandler(TrlDesk_List_Account.Launch),   ExtDesk_Icon.bank16);
			treenodeBase.Create("Deposits",                                 new System.EventHandler(TrlDesk_List_Deposit.Launch),   ExtDesk_Icon.bank_incoming16);
			treenodeBase.Create("Account Transfers",                        new System.EventHandler(TrlDesk_List_AccountTransfer.Launch),  ExtDesk_Icon.transactions16);
			treenodeBase.Expand();
		}


		/// <summary>
		/// Adds four configuration launchers. No Expand is called, so the group keeps whatever
		/// expanded state CreateGroup gave it.
		/// </summary>
		public void PrepareControls_Tree_Fec_Configuration(ExtDeskNet.ExtDesk_TreeNode treenodeBase)
		{
			treenodeBase.Create("Candidates",                               new System.EventHandler(TrlDesk_List_Candidate.Launch), ExtDesk_Icon.pricelist16);
			treenodeBase.Create("Committee",                                new System.EventHandler(TrlDesk_Card_Committee.Launch), ExtDesk_Icon.properties16);
			treenodeBase.Create("Elections",                                new System.EventHandler(TrlDesk_List_Election.Launch),  ExtDesk_Icon.pricelist16);
			treenodeBase.Create("Lobbyists",                                new System.EventHandler(TrlDesk_List_Lobbyist.Launch),  ExtDesk_Icon.pricelist16);
        }


		/// <summary>
		/// Contributors and Addresses go directly into the group. With AllowRead_Contribution, a
		/// nested Contributions subgroup holds the list and refund launchers and is expanded.
		/// </summary>
		public void PrepareControls_Tree_Fec_Contributors(ExtDeskNet.ExtDesk_TreeNode treenodeBase)
		{
			treenodeBase.Create("Contributors",                             new System.EventHandler(TrlDesk_List_Voter.OnClickLaunch_Basic),   ExtDesk_Icon.contact16a);
			treenodeBase.Create("Addresses",                                new System.EventHandler(TrlDesk_List_Address.Launch),   ExtDesk_Icon.home_purple16);

            if (context.global.AllowRead_Contribution)
            {
                // The parameter is temporarily pointed at the new subgroup so the next two Create
                // calls nest inside it.
                treenodeBase                = treenodeBase.CreateGroup("Contributions",        ExtDesk_Icon.cash_16);
                treenodeBase.Create("Contributions",                        new System.EventHandler(TrlDesk_List_Contribution.Launch),     ExtDesk_Icon.cash_16);
                treenodeBase.Create("Contribution Refunds",                 new System.EventHandler(TrlDesk_List_ContributionRefund.Launch), ExtDesk_Icon.cash_16);
				treenodeBase.Expand();
				// The parameter is set back to the subgroup's Parent, cast to ExtDesk_TreeNode,
				// which assumes the parent node is of that type.
				treenodeBase                = (ExtDeskNet.ExtDesk_TreeNode)treenodeBase.Parent;
            }
        }


		/// <summary>
		/// Disbursement launchers are added in menu order, and the group is expanded at the end.
		/// The developer-only loan entries fall between Loans and Invoices, so regular users see
		/// Invoices directly after Loans.
		/// </summary>
		public void PrepareControls_Tree_Fec_Disbursements(ExtDeskNet.ExtDesk_TreeNode treenodeBase)
		{
            // Payee List Object
			treenodeBase.Create("Payees (Invoicing)",                       new System.EventHandler(TrlDesk_List_Payee.Launch),      ExtDesk_Icon.bank_outgoing16);
			treenodeBase.Create("Transfers Out",                            new System.EventHandler(TrlDesk_List_TransferOut.Launch), ExtDesk_Icon.bank_outgoing16);
			treenodeBase.Create("Lenders",                                  new System.EventHandler(TrlDesk_List_Lender.Launch),     ExtDesk_Icon.bank_outgoing16);
			treenodeBase.Create("Loans",                                    new System.EventHandler(TrlDesk_List_Loan.Launch),       ExtDesk_Icon.bank_outgoing16);

            if (context.global.Developer)
            {
                treenodeBase.Create("[Internal] Loans to Others",           new System.EventHandler(TrlDesk_List_LoanOut.Launch),    ExtDesk_Icon.bank_outgoing16);
                treenodeBase.Create("[Internal] Loan Guarantees",           new System.EventHandler(TrlDesk_List_LoanGuarantee.Launch), ExtDesk_Icon.bank_outgoing16);
            }

            treenodeBase.Create("Invoices",                                 new System.EventHandler(TrlDesk_List_Invoice.Launch),    ExtDesk_Icon.bank_outgoing16);
			treenodeBase.Create("Payments",                                 new System.EventHandler(TrlDesk_List_Expenditure.Launch),      ExtDesk_Icon.bank_outgoing16);
            treenodeBase.Expand();
        }
    }
}
