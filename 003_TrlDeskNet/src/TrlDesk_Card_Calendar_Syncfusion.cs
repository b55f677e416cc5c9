/*
 * Shows a calendar card built on a Syncfusion schedule control, with a checked list of calendar
 * owners in the control's navigation panel and a toolstrip for changing the view and launching
 * dialogs. PrepareControls builds the schedule first and then the owner list, because the list is
 * placed inside the schedule's navigation panel. The four view buttons and the schedule's
 * ScheduleType are kept in step by OnViewChanged. The owner checkboxes are the shared state: they
 * decide which owners' appointments are visible, whether a new appointment may be added, and which
 * owners are preselected in the export search.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Schedule;
using Janus.Windows.Schedule;
using Janus.Windows.CalendarCombo;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// The appointment and user tables come from context.global and are shared with the rest of the
    /// program, so the export and refresh steps below change state that other windows also use.
    /// </summary>
    public class TrlDesk_Card_Calendar_Syncfusion:TrlDesk_Panel_Form
    {
        private ExtDeskNet.ExtDesk_CheckedListBox ctlCalOwnerListBox;
        private ExtDesk_ListBoxItem ListboxitemSelected = null;
        private TrlDesk_Syncfusion_ScheduleControl ctlSchedule;
        private ExtDesk_ToolStripButton ctlCal_Day;
        private ExtDesk_ToolStripButton ctlCal_Month;
        private ExtDesk_ToolStripButton ctlCal_Week;
        private ExtDesk_ToolStripButton ctlCal_WorkWeek;

        private DateTime LastRefreshTime = System.DateTime.Now;

        private TrlCore.TrlCore_SqlTable_Appointment sqlappointment;
        private TrlCore.TrlCore_SqlTable_User sqluser;

		/// <summary>
		/// Starts in Week view (see PrepareControls_Scheduler and PrepareToolStrip_User) and takes
		/// the shared appointment and user tables from the context.
		/// </summary>
		public TrlDesk_Card_Calendar_Syncfusion(TrlCore.TrlCore_Context context, object objCreator):base(context, objCreator)
		{
			this.WindowId = 51980; 
			WindowPreferenceVersion = 2;
			this.ShowToolStrip = true;
			
			this.Text = "My Calendar";

			sqlappointment = context.global.sqlappointment;
			sqluser = context.global.sqluser;
			this.TreeNodeImage = ExtDesk_Icon.calendar16;
        }
        
        /// <summary>
        /// Returns true as soon as one owner item is checked; the loop stops at the first checked
        /// item, so the count is never more than 1. An empty list gives false.
        /// </summary>
        public bool HasOwners()
        {
            int loggedownercount = 0;
            for (int i = 0; i < ctlCalOwnerListBox.Items.Count; i++)
            {
                ExtDesk_ListBoxItem li = (ExtDesk_ListBoxItem)ctlCalOwnerListBox.Items[i];
                if (li.Checked)
                {
                    loggedownercount++;
                    break;
                }
            }

            if (loggedownercount == 0)
                return false;
            else
                return true;
        }
        
        /// <summary>
        /// The shared Processing flag guards against re-entry. If another handler already set it,
        /// this call returns without touching the flag. Otherwise the finally block clears it again
        /// on every exit, including the early returns inside the try.
        /// </summary>
        public void OnAppointmentAdded(Object objValue, Janus.Windows.Schedule.AppointmentEventArgs Apte)
		{
			if (context.global.Processing)
				return;
			context.global.Processing = true;

			try
			{
                if (!context.global.AllowUpdate_Calendar)
						return;

                // Adding an appointment needs at least one checked owner; otherwise the user is
                // told and no dialog opens.
                if (!HasOwners())
                {
                    MessageBox.Show("You currently have no Schedule Owners checked,\nPlease select at least Owner from list.");
                    return;
                }

                TrlDesk_Compact_AppointmentAdd panel = new TrlDesk_Compact_AppointmentAdd(context, formContainer);
				panel.Prepare();
				panel.LaunchAsModalDialog();
                panel.FreeResources();
			}
			catch (System.Exception ex)
			{
				// While the program is shutting down after a failed reconnect, the exception is
				// rethrown. Any other exception goes to the central handler.
				if (context.global.ShutdownRequested_UnableToReconnect)
					throw;
				
				ExtCore_Util.ProcessException_Core(context, ex);
			}
			finally
			{
				context.global.Processing = false;
			}
		}
		
		/// <summary>
		/// The four view handlers switch views only when the view actually changes, then call
		/// OnViewChanged so that exactly one view button stays checked.
		/// </summary>
		public void OnClickCal_Day(System.Object sender, EventArgs evArgs)
		{
            if (ctlSchedule.ScheduleType != Syncfusion.Windows.Forms.Schedule.ScheduleViewType.Day)
            {
                ctlSchedule.PerformSwitchToScheduleViewTypeClick(Syncfusion.Windows.Forms.Schedule.ScheduleViewType.Day);
                OnViewChanged(sender, evArgs);
            }
        }

		public void OnClickCal_Month(System.Object sender, EventArgs evArgs)
		{
            if (ctlSchedule.ScheduleType != Syncfusion.Windows.Forms.Schedule.ScheduleViewType.MonthFlat)
            {
                ctlSchedule.PerformSwitchToScheduleViewTypeClick(Syncfusion.Windows.Forms.Schedule.ScheduleViewType.MonthFlat);
                OnViewChanged(sender, evArgs);
            }
        }	
		
		public void OnClickCal_Week(System.Object sender, EventArgs evArgs)
		{
            if (ctlSchedule.ScheduleType != Syncfusion.Windows.Forms.Schedule.ScheduleViewType.Week)
            {
                ctlSchedule.PerformSwitchToScheduleViewTypeClick(Syncfusion.Windows.Forms.Schedule.ScheduleViewType.Week);
                OnViewChanged(sender, evArgs);
            }
        }
		
		public void OnClickCal_WorkWeek(System.Object sender, EventArgs evArgs)
		{
            if (ctlSchedule.ScheduleType != Syncfusion.Windows.Forms.Schedule.ScheduleViewType.WorkWeek)
            {
                ctlSchedule.PerformSwitchToScheduleViewTypeClick(Syncfusion.Windows.Forms.Schedule.ScheduleViewType.WorkWeek);
                OnViewChanged(sender, evArgs);
            }
        }
		
		public void OnClickCalMoveNext(System.Object sender, EventArgs evArgs)
		{
        }

		public void OnClickCalMovePrevious(System.Object sender, EventArgs evArgs)
		{
        }
			
		public void OnClickCalToday(System.Object sender, EventArgs evArgs)
		{
            // Moves the schedule's calendar to today's date; the current view type is left as it
            // is.
            ctlSchedule.Calendar.SetDateValue(DateTime.Today);
        }		
		
		public void OnClickCreateDemoSlots(System.Object sender, EventArgs evArgs)
		{
			TrlDesk_Compact_CreateDemoSlots panel = new TrlDesk_Compact_CreateDemoSlots(context, this);
            panel.LaunchAsModalDialog();
            panel.FreeResources();
        }
			
		/// <summary>
		/// The search-initialisation callback is registered on the shared appointment table only
		/// for the life of this dialog. The finally block clears it so later searches on the same
		/// table do not run this card's owner preselection.
		/// </summary>
		public void OnClickExport(System.Object sender, EventArgs evArgs)
		{
			ExtDesk_Compact_GeneralExport panel;
			
			panel = new ExtDesk_Compact_GeneralExport(context, this);
			sqlappointment.RegisterSetInitialSearchValues(new ExtCore_Delegate_Search(OnClickExport_SetInitialSearchValues));
			try
			{
				panel.Prepare();
				panel.LoadTables_Single(sqlappointment);
				panel.ctlTables.SelectedIndex = 0;
				panel.SetSearchPanel();
				panel.CloseOnCompletion = true;
				panel.LaunchAsModalDialog();
				panel.FreeResources();
			}
			finally
			{
				sqlappointment.EventHandler_SetInitialSearchValues = null;
			}
		}
		
		/// <summary>
		/// Receives the export's search object and casts it to the appointment search; any other
		/// search type throws an InvalidCastException here.
		/// </summary>
		public void OnClickExport_SetInitialSearchValues(Object objSearch)
		{
			ExtDesk_Search searchX;
			TrlDesk_Search_Appointment searchY;
			
			searchX = (ExtDesk_Search)objSearch;
			searchY = (TrlDesk_Search_Appointment)searchX;
			if (context.global.DropUnreferencedJoins)
				searchY.sqlappointment = sqlappointment;
			 
			TrlDesk_SearchUnit_Appointment_General search_generalX;
			ExtDesk_ListBoxItem lbi;
			int i;
			
			search_generalX = searchY.Searchunitappointmentgeneral;
			
			search_generalX = searchY.Searchunitappointmentgeneral;
			// Both date bounds are switched on, then Checkpoint is called on the general search
			// unit.
			search_generalX.ctlDateFrom.Checked = true;
			search_generalX.ctlDateTo.Checked = true;
			search_generalX.Checkpoint();
			
			TrlDesk_SearchUnit_Appointment_Owner search_groups;
	
			search_groups = searchY.Searchunitappointmentowner;
			
			// The export's owner list is cleared first, so only the owners checked on this
			// calendar end up selected. For example, if owners 7 and 12 are checked here, only 7
			// and 12 are checked there.
			search_groups.CheckedListPanelOwner.UnCheckAll();
			
			// check items in list box on export form
			for (i = 0; i < ctlCalOwnerListBox.Items.Count; i++)  
			{
				lbi = (ExtDesk_ListBoxItem)ctlCalOwnerListBox.Items[i];
				if (lbi.Checked)
					search_groups.CheckedListPanelOwner.CheckId(lbi.ID);
			}
		}
		
		public void OnClickPrint(System.Object sender, EventArgs evArgs)
		{
        }
		
		public void OnClickRefresh(System.Object sender, EventArgs evArgs)
		{
            ctlSchedule.Refresh();
        }

		/// <summary>
		/// The selected row, not the checked rows, picks the calendar to share. With no selection
		/// (index -1) VoterId is passed as 0.
		/// </summary>
		public void OnClickShareCalendar(System.Object sender, EventArgs evArgs)
		{
            TrlDesk_Compact_CalendarPublish panel;
            ExtDesk_ListBoxItem li;
            int logondi = 0;
            if (ctlCalOwnerListBox.SelectedIndex == -1)
                logondi = 0;
            else
            {
                li = (ExtDesk_ListBoxItem)ctlCalOwnerListBox.Items[ctlCalOwnerListBox.SelectedIndex];
                logondi = li.ID;
            }

            panel = new TrlDesk_Compact_CalendarPublish(context, formContainer);
            panel.sqluser = sqluser;
            panel.VoterId = logondi;
            panel.Prepare();
            panel.LaunchAsModalDialog();
            panel.FreeResources();
        }

		/// <summary>
		/// Each owner item's Tag holds its ScheduleAppointmentOwner, whose Visible flag shows or
		/// hides that owner's appointments.
		/// </summary>
		public void OnItemCheck_Owner(Object sender, System.Windows.Forms.ItemCheckEventArgs itemcheckeventargs)
		{
            ExtDesk_ListBoxItem li;
            ScheduleAppointmentOwner aLogon;
            try
            {
                li = (ExtDesk_ListBoxItem)ctlCalOwnerListBox.Items[itemcheckeventargs.Index];
                aLogon = (ScheduleAppointmentOwner)(li.Tag);

                // The first click on an item other than the last one clicked only makes it the
                // remembered item. In Month and Week views the check change is then undone by
                // restoring CurrentValue, so it takes a second click on the same item to toggle
                // it.
                if (li != ListboxitemSelected)
                {
                    ListboxitemSelected = li;
                    if (this.ctlSchedule.ScheduleType == ScheduleViewType.MonthFlat || this.ctlSchedule.ScheduleType == ScheduleViewType.Week)
                    {
                        itemcheckeventargs.NewValue = itemcheckeventargs.CurrentValue;
                        if (itemcheckeventargs.NewValue == CheckState.Checked)
                            li.Checked = true;
                        else
                            li.Checked = false;
                        return;
                    }
                }
            if (itemcheckeventargs.NewValue == CheckState.Checked)
            {
                li.Checked = true;
                aLogon.Visible = true;
            }
            else if (itemcheckeventargs.NewValue == CheckState.Unchecked)
            {
                    // If GetCheckedItemCount reports zero, the uncheck is undone and the item
                    // stays checked, so its owner stays visible.
                    if (ctlCalOwnerListBox.GetCheckedItemCount() == 0)
                    {
                        itemcheckeventargs.NewValue = itemcheckeventargs.CurrentValue;
                        li.Checked = true;
                        return;
                    }
                    
                li.Checked = false;
                aLogon.Visible = false;
            }
            }
            catch(Exception)
            {
                throw;
            }
		
		}
		
		/// <summary>
		/// Clears all four view buttons and checks the one that matches ScheduleType. The toolstrip
		/// buttons must already exist, because the four resets run outside the try. Any other view
		/// type raises an ExtCore_Exception, which goes to the central handler unless a shutdown is
		/// in progress.
		/// </summary>
		public void OnViewChanged(System.Object sender, EventArgs evArgs)
		{
            ctlCal_Day.Checked = false;
            ctlCal_Month.Checked = false;
            ctlCal_Week.Checked = false;
            ctlCal_WorkWeek.Checked = false;

            try
            {
                switch (ctlSchedule.ScheduleType)
                {
                    case ScheduleViewType.Day:
                        ctlCal_Day.Checked = true;
                        break;
                    case ScheduleViewType.MonthFlat:
                        ctlCal_Month.Checked = true;
                        break;
                    case ScheduleViewType.Week:
                        ctlCal_Week.Checked = true;
                        break;
                    case ScheduleViewType.WorkWeek:
                        ctlCal_WorkWeek.Checked = true;
                        break;
                    default :
                        throw new ExtCore_Exception(null);
                }
			}
			catch (System.Exception ex)
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
					throw;

                ExtCore_Util.ProcessException_Core(context, ex);
			}
		}
		
        /// <summary>
        /// The order matters: PrepareControls_ListBox adds the owner list to ctlSchedule's
        /// navigation panel and reads its size, so the schedule must be built first.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
        {
            PrepareControls_Scheduler(DockStyle.Left, Layout);
            PrepareControls_ListBox();
            CreateControlButton_Cancel();
        }

        /// <summary>
        /// For each user row, GetData(i) loads that row and vtr is read for the owner's name and
        /// ContactId. Rows are skipped for every user when AllowRead_Calendar is false. ContactId 1
        /// is skipped unless the logged-on voter id is also 1. The logged-on user's own entry is
        /// checked and then selected by id after the loop; dci stays 0, and nothing is selected,
        /// when that user is not in the list.
        /// </summary>
        public void PrepareControls_GetEmployees()
        {
            TrlCore_SqlTable_Voter vtr;
            ExtDesk_ListBoxItem li;
            int i;
            
            int dci;
            
            // initialize variables
            dci = 0;
			
            vtr = sqluser.sqlvoter;
            
            for (i = 0; i <  sqluser.dtable.Rows.Count; i++)
            {
                sqluser.GetData(i);

                if (!context.global.AllowRead_Calendar)
                {
                    continue;
                }


                    if (context.global.LogonUserIdFromVoterTable != 1 && vtr.ContactId.Data == 1)
                    {
                        continue;
                    }

                 li = new ExtDesk_ListBoxItem(context, vtr.GetFirstLast(), vtr.ContactId.Data);
                    
                if (context.global.LogonUserIdFromVoterTable == vtr.ContactId.Data)
                {
                    li.Checked = true;
                    dci = vtr.ContactId.Data;
                }
                ctlCalOwnerListBox.Add(li);
            }
        if (dci != 0)
            ctlCalOwnerListBox.SetIndex_ID(dci);
        }
        
        public void PrepareControls_ListBox()
        {
            ctlCalOwnerListBox = new ExtDesk_CheckedListBox(context);
            ctlCalOwnerListBox.Prepare();
            ctlCalOwnerListBox.HorizontalScrollbar = true;
            PrepareControls_GetEmployees();
            // Initializing is cleared only once the list has been filled.
            ctlCalOwnerListBox.Initializing = false;
            ctlSchedule.AddControlToNavigationPanel(ctlCalOwnerListBox);
            
            // anchor the calendar owner Checked List Box control	
            // find the control that is above the Calendar Logon Checked List Box control on the control form
            int highestValueBottom = 0;

            // Finds the lowest bottom edge among the navigation panel's other controls. For
            // example, if their bottoms are 150 and 180, the owner list's Top becomes 181.
            foreach (Control c in ctlSchedule.NavigationPanel.Controls)
            {
                if (!object.ReferenceEquals(c, ctlCalOwnerListBox))
                {
                    if (c.Bottom > highestValueBottom)
                        highestValueBottom = c.Bottom;
                }
            }
            ctlCalOwnerListBox.Top = highestValueBottom + 1;
            ctlCalOwnerListBox.Height = ctlCalOwnerListBox.Top - ctlSchedule.NavigationPanel.Bottom;
            ctlCalOwnerListBox.Left = 0;
            // The list is as wide as the navigation panel and is anchored on all sides, so it
            // resizes with the panel.
            ctlCalOwnerListBox.Width = ctlSchedule.NavigationPanel.Width;
            ExtDesk_Control_ExtensionMethods.AnchorAllSides(ctlCalOwnerListBox);
        }
        
        public void PrepareControls_Scheduler(System.Windows.Forms.DockStyle DsDock, ExtDesk_Layout layout)
        {
            ctlSchedule = new TrlDesk_Syncfusion_ScheduleControl(context);

            // Week is the starting view, which matches the Week button that PrepareToolStrip_User
            // checks.
            ctlSchedule.ScheduleType = Syncfusion.Windows.Forms.Schedule.ScheduleViewType.Week;

            ctlSchedule.DataSource = new TrlDesk_Syncfusion_ScheduleDataProvider(context);

            ctlSchedule.Appearance.VisualStyle = Syncfusion.Windows.Forms.GridVisualStyles.Office2016White;

            // The navigation panel width (160) and the calendar row height (15) are given in
            // logical units and converted to device pixels for the current DPI.
            ctlSchedule.NavigationPanel.Width = (int)Syncfusion.Windows.Forms.DpiAware.LogicalToDeviceUnits(160.0f);
            ctlSchedule.Calendar.CalenderGrid.DpiAware = true;
            ctlSchedule.Calendar.CalenderGrid.DefaultRowHeight = (int)Syncfusion.Windows.Forms.DpiAware.LogicalToDeviceUnits(15.0f);
            ctlSchedule.Dock = DockStyle.Fill;

            // Syncs the view buttons with the starting view. This relies on the toolstrip buttons
            // having been created before this point.
            OnViewChanged(null, null);

            layout.AddControl(ctlSchedule);
        }
        
        public override void PrepareToolStrip(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
        {
            this.PrepareToolStrip_User(toolstrip);
        }

        public void PrepareToolStrip_User(ExtDesk_ToolStrip ctlToolStrip)
        {
            // The Day, Work Week, Week and Month buttons are kept in fields so that OnViewChanged
            // can check and uncheck them.
            ctlToolStrip.AddButton(null, "Move Previous", ExtDesk_Icon.arrowleft_green16, OnClickCalMovePrevious);
            ctlToolStrip.AddButton(null, "Move Next", ExtDesk_Icon.arrowright_green16, OnClickCalMoveNext);
            ctlToolStrip.AddSeparator();
            ctlToolStrip.AddButton("Today", "Today", null, OnClickCalToday);
            ctlToolStrip.AddSeparator();
            ctlCal_Day = ctlToolStrip.AddButton("Day", "Day", ExtDesk_Icon.calendar1_16, OnClickCal_Day);
            ctlCal_WorkWeek = ctlToolStrip.AddButton("Work Week", "Work Week", ExtDesk_Icon.calendar5_16, OnClickCal_WorkWeek);
            ctlCal_Week = ctlToolStrip.AddButton("Week", "Week", ExtDesk_Icon.calendar7_16, OnClickCal_Week);
            ctlCal_Week.Checked = true;
            ctlCal_Month = ctlToolStrip.AddButton("Month", "Month", ExtDesk_Icon.calendar31_16, OnClickCal_Month);
            ctlToolStrip.AddSeparator();
            ctlToolStrip.AddButton("Refresh", "Refresh", ExtDesk_Icon.refresh16, OnClickRefresh);
            ctlToolStrip.AddSeparator();
            ctlToolStrip.AddButton("Share My Calendar...", "Share My Calendar", ExtDesk_Icon.calendar16, OnClickShareCalendar);
            ctlToolStrip.AddButton("Export...", "Export Calendar", ExtDesk_Icon.databases16, OnClickExport);
            // The Demo Slots button is added only when the database reports IsLicense and the
            // current UserId is one of the three listed values.
            if (sqlappointment.sqldatabase.IsLicense)
            {
                if (context.global.UserId == 5 || context.global.UserId == 43955 || context.global.UserId == 48883)
                    ctlToolStrip.AddButton("Demo Slots", "[Internal] Create demo appointment slots.", ExtDesk_Icon.calendar16, OnClickCreateDemoSlots);
            }
        }
		
		/// <summary>
		/// Clears the appointment table's filter and loaded rows. A modal loader then refills the
		/// shared table, and the time of the load is recorded in LastRefreshTime.
		/// </summary>
		public void RefreshData()
		{
            sqlappointment.strWhere = "";
            sqlappointment.SqlClear();

            TrlDesk_Compact_LoadAppointments panel = new TrlDesk_Compact_LoadAppointments(context, this);
            panel.sqlappointment = sqlappointment;
            panel.LaunchAsModalDialog();
            panel.FreeResources();
            
            LastRefreshTime = System.DateTime.Now;
		}
    }
}
