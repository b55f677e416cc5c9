using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using Janus.Windows.Schedule;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Card_Calendar : TrlDesk_Panel_Form {
		//Layout
		private ExtDesk_CheckedListBox ctlCalOwnerListBox;

		private ExtDesk_Panel PanelRight;
		private ExtDesk_Splitter ctlSplitterWidth;

		private ExtDesk_ToolStripButton ctlCal_Day;
		private ExtDesk_ToolStripButton ctlCal_Month;
		private ExtDesk_ToolStripButton ctlCal_Week;
		private ExtDesk_ToolStripButton ctlCal_WorkWeek;

		private ExtDesk_ListBoxItem ListboxitemSelected;
		private Calendar ctlCalendar;

		public Schedule ctlSchedule;

		private SchedulePrintDocument SchPrintDocument;
		//Data
		private TrlCore_SqlTable_Appointment sqlappointment;
		private TrlCore_SqlTable_User sqluser;

		//Data Locals
		private bool ChangingScheduleDate = false;
		private bool IsTyping = false;
		private DateTime LastRefreshTime = System.DateTime.Now;


		private int CurrentSplitX = -1;
		private int CurrentSplitY = -1;

		private Assembly Assembly = System.Reflection.Assembly.GetCallingAssembly();
		private ImageList ImageList = new ImageList();
		// Category ids the schedule colours: the campaign ones follow the icon order of ImageList,
		// which is the seed order of TrlCore_SqlTable_AppointmentCategory (icon index + 1); the
		// license-database ones have no seeded id here.
		private enum AppointmentCategory { Campaign = 1, Telephone = 2, Outreach = 3, Research = 4, Event = 5, Training = 6, PotentialReferralTask = 83600, Housekeeping = 83601, Invoice = 83602 }

		//Container Reference

		private TrlDesk_Compact_AppointmentReminder CompactReminder = null;

		public TrlDesk_Card_Calendar(TrlCore_Context context, object objCreator) : base(context, objCreator) {
			this.WindowId = 51980;
			this.WindowPreferenceVersion = 1;
			this.ShowToolStrip = true;
			this.Text = "My Calendar";

			this.sqlappointment = context.global.sqlappointment;
			this.sqluser = context.global.sqluser;

			base.TreeNodeImage = ExtDesk_Icon.calendar16;
		}

		public override async System.Threading.Tasks.Task<int> ActionCancel() {
			if (formContainer != null) {
				formContainer.Hide();
				await OpenWindows.Remove(this);
				OpenWindows.Verify();
			} else throw new ExtCore_Exception();
			return 0;
		}
		public bool HasOwners() {
			int i = 0;
			for (int s = 0; s < ctlCalOwnerListBox.Items.Count; s++) {
				ExtDesk_ListBoxItem itemOwner = (ExtDesk_ListBoxItem)ctlCalOwnerListBox.Items[s];
				if (itemOwner.Checked) {
					i++;
					break;
				}
			}

			if (i == 0) return false;
			else return true;
		}
		public void LoadAfterLaunch() {
			if (formContainer == null) throw new ExtCore_Exception();
			formContainer.WindowState = FormWindowState.Maximized;
			if (globalDesk.WindowManagementStyle != ExtDesk_Enum_WindowManagementStyle.Original) formContainer.MdiParent = globalDesk.MdiParent;
			this.formContainer.HideParent = false;
			this.formContainer.Modeless = true;
			this.formContainer.ControlBox = true;
			this.formContainer.WindowState = FormWindowState.Maximized;
		}
		public void OnAddingAppointment(object objValue, AddAppointmentEventArgs AptAe) {
			try {
				if (!context.global.AllowUpdate_Calendar) {
					AptAe.Cancel = true;
					ExtDesk_Util.DisplayError(this, "You currently don't have permission to add new appointments.");
					return;
				}
				if (AptAe.AddAction == AddAction.TypeInAppointment) {
					IsTyping = true;
					AptAe.Cancel = false;
				}
			} catch (Exception e) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			}
		}
		public void OnAppointmentAdded(object objValue, AppointmentEventArgs Apte) {
			if (IsTyping) {
				IsTyping = false;
				return;
			}

			if (context.global.Processing) return;
			context.global.Processing = true;
			try {
				if (!context.global.AllowUpdate_Calendar) return;
				if (!HasOwners()) {
					MessageBox.Show("You currently have no Schedule Owners checked,\nPlease select at least Owner from list.");
					return;
				}
				TrlDesk_Compact_AppointmentAdd ctlAddForm = new TrlDesk_Compact_AppointmentAdd(context, formContainer);
				ctlAddForm.Prepare();
				ctlAddForm.SetParameters(Apte.Appointment.Schedule, Apte.Appointment.StartTime, Apte.Appointment.Duration, Apte.Appointment);
				ctlAddForm.LaunchAsModalDialog();
				ctlAddForm.FreeResources();
				return;
			} catch (Exception e) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			} finally {
				context.global.Processing = false;
			}
			return;
		}
		public void OnAppointmentChanged(object objValue, AppointmentChangeEventArgs AptCe) {
			try {

				sqlappointment.Save(AptCe.Appointment);

			} catch (Exception e) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			} finally { }
		}
		public void OnAppointmentDataSourceChanged(object sender, EventArgs eventargs) {
		}
		public void OnAppointmentDelete(object objValue, AppointmentChangeEventArgs AptCe) {
			if (context.global.Processing) return;
			context.global.Processing = true;
			try {
				if (!context.global.AllowUpdate_Calendar) return;
				sqlappointment.Save(AptCe.Appointment);
			} catch (Exception e) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			} finally {
				context.global.Processing = false;
			}
			return;
		}
		public void OnAppointmentDoubleClick(object objValue, AppointmentEventArgs Apte) {
			if (context.global.Processing) return;
			try {
				context.global.Processing = true;
				ScheduleAppointment Appointment = Apte.Appointment;

				if (!HasOwners()) {
					MessageBox.Show("You currently have no Schedule Owners checked,\nPlease select at least Owner from list.");
					return;
				}

				if (Appointment.IsRecurring) {
					TrlDesk_Compact_AppointmentRecurrenceOptDlg ctlApptRecurOpt;
					ctlApptRecurOpt = new TrlDesk_Compact_AppointmentRecurrenceOptDlg(context, formContainer);
					ctlApptRecurOpt.Prepare();
					ctlApptRecurOpt.ShowRecurrenceOptionDialog(Appointment.Text, isRemoving: false);
					try {
						if (ctlApptRecurOpt.DialogResult != DialogResult.OK) return;
						if (ctlApptRecurOpt.ApplyToTheSeries) Appointment = Appointment.MasterAppointment;
					} finally {
						ctlApptRecurOpt.FreeResources();
					}
				}
				TrlDesk_Compact_AppointmentAdd ctlAddForm = new TrlDesk_Compact_AppointmentAdd(context, formContainer);
				ctlAddForm.Prepare();
				ctlAddForm.SetParameters(Appointment.Schedule, Appointment.StartTime, Appointment.Duration, Appointment);
				ctlAddForm.LaunchAsModalDialog();
				if (ctlAddForm.Haschanged) {
					sqlappointment.Save(Appointment);
				}
				ctlAddForm.FreeResources();

			} catch (Exception e) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			} finally {
				context.global.Processing = false;
			}
			return;
		}
		public void OnAppointmentEdited(object objValue, AppointmentEventArgs Apte) {
		}
		public void OnClickCal_Day(object sender, EventArgs evArgs) {
			ctlSchedule.Date = ctlSchedule.SelectedDays.Start.Date;
			ctlSchedule.View = ScheduleView.DayView;
		}
		public void OnClickCal_Month(object sender, EventArgs evArgs) {
			ctlSchedule.Weeks = 5;
			ctlSchedule.View = ScheduleView.MonthView;
		}
		public void OnClickCal_Week(object sender, EventArgs evArgs) {
			ctlSchedule.View = ScheduleView.WeekView;
		}
		public void OnClickCal_WorkWeek(object sender, EventArgs evArgs) {
			ctlSchedule.View = ScheduleView.WorkWeekView;
		}
		public void OnClickCalMoveNext(object sender, EventArgs evArgs) {
			ctlSchedule.MoveNext();
		}
		public void OnClickCalMovePrevious(object sender, EventArgs evArgs) {
			ctlSchedule.MovePrevious();
		}
		public void OnClickCalToday(object sender, EventArgs evArgs) {
			ctlSchedule.Date = DateTime.Now;
		}
		public void OnClickCreateDemoSlots(object sender, EventArgs evArgs) {
			TrlDesk_Compact_CreateDemoSlots ctlCreateDemo = new TrlDesk_Compact_CreateDemoSlots(context, this);
			ctlCreateDemo.LaunchAsModalDialog();
			ctlCreateDemo.FreeResources();
			return;
		}
		public void OnClickExport(object sender, EventArgs evArgs) {
			ExtDesk_Compact_GeneralExport ctlExport = new ExtDesk_Compact_GeneralExport(context, this);
			sqlappointment.RegisterSetInitialSearchValues(OnClickExport_SetInitialSearchValues);
			try {
				ctlExport.Prepare();
				ctlExport.LoadTables_Single(sqlappointment);
				ctlExport.ctlTables.SelectedIndex = 0;
				ctlExport.SetSearchPanel();
				ctlExport.CloseOnCompletion = true;
				ctlExport.LaunchAsModalDialog();
				ctlExport.FreeResources();
			} finally {
				sqlappointment.EventHandler_SetInitialSearchValues = null;
			}

			return;
		}
		public void OnClickExport_SetInitialSearchValues(object objSearch) {

			ExtDesk_Search Search = (ExtDesk_Search)objSearch;

			TrlDesk_Search_Appointment ctlSearchAppointment = (TrlDesk_Search_Appointment)Search;
			if (context.global.DropUnreferencedJoins) ctlSearchAppointment.sqlappointment = sqlappointment;

			TrlDesk_SearchUnit_Appointment_General ctlSearchUnits;
			ctlSearchUnits = ctlSearchAppointment.Searchunitappointmentgeneral;
			ctlSearchUnits = ctlSearchAppointment.Searchunitappointmentgeneral;
			ctlSearchUnits.ctlDateFrom.Checked = true;
			ctlSearchUnits.ctlDateFrom.Value = ctlSchedule.DateRange.Start;
			ctlSearchUnits.ctlDateTo.Checked = true;
			ctlSearchUnits.ctlDateTo.Value = ctlSchedule.DateRange.End;
			ctlSearchUnits.Checkpoint();

			TrlDesk_SearchUnit_Appointment_Owner ctlSearchOwner = ctlSearchAppointment.Searchunitappointmentowner;
			ctlSearchOwner.CheckedListPanelOwner.UnCheckAll();

			ExtDesk_ListBoxItem itemOwner;
			for (int i = 0; i < ctlCalOwnerListBox.Items.Count; i++) {
				itemOwner = (ExtDesk_ListBoxItem)ctlCalOwnerListBox.Items[i];
				if (itemOwner.Checked == true) ctlSearchOwner.CheckedListPanelOwner.CheckId(itemOwner.ID);
			}
		}
		public void OnClickPrint(object sender, EventArgs evArgs) {
			SchPrintDocument = new SchedulePrintDocument();
			SchPrintDocument.Schedule = ctlSchedule;


			ExtDesk_Card_PrintPreview ctlPrintPreview = new ExtDesk_Card_PrintPreview(context, (ExtDesk_Form)this.FindForm(), "Document Preview");
			ctlPrintPreview.ctlPrintPreview.Document = SchPrintDocument;
			ctlPrintPreview.CallDialogDepending(ctlPrintPreview);

			return;
		}
		public void OnClickRefresh(object sender, EventArgs evArgs) {
			RefreshData();
		}
		public void OnClickShareCalendar(object sender, EventArgs evArgs) {

			int voterId = 0;
			if (ctlCalOwnerListBox.SelectedIndex == -1) voterId = 0;
			else {
				var item = (ExtDesk_ListBoxItem)ctlCalOwnerListBox.Items[ctlCalOwnerListBox.SelectedIndex];
				voterId = item.ID;
			}

			var ctlCalPublish = new TrlDesk_Compact_CalendarPublish(context, formContainer);
			ctlCalPublish.sqluser = this.sqluser;
			ctlCalPublish.VoterId = voterId;
			ctlCalPublish.Prepare();
			ctlCalPublish.LaunchAsModalDialog();
			ctlCalPublish.FreeResources();
		}
		public override async void OnFormClosing(Object sender, FormClosingEventArgs formclosingeventargs) {
			if (Locked) {
				ExtDesk_Util.DisplayError("Calendar is in a locked state, and cannot be closed.");
				formclosingeventargs.Cancel = true;
				return;
			}
			await this.ActionCancel();
			formclosingeventargs.Cancel = true;
		}
		public void OnItemCheck_Owner(object sender, ItemCheckEventArgs itemcheckeventargs) {
			ScheduleAppointmentOwner scheduleOwner;
			ExtDesk_ListBoxItem itemOwner;
			try {
				itemOwner = (ExtDesk_ListBoxItem)ctlCalOwnerListBox.Items[itemcheckeventargs.Index];
				scheduleOwner = (ScheduleAppointmentOwner)itemOwner.Tag;
				if (itemOwner != ListboxitemSelected) {
					ListboxitemSelected = itemOwner;
					if (ctlSchedule.View == ScheduleView.MonthView || ctlSchedule.View == ScheduleView.WeekView) {
						itemcheckeventargs.NewValue = itemcheckeventargs.CurrentValue;
						if (itemcheckeventargs.NewValue == CheckState.Checked) itemOwner.Checked = true;
						else itemOwner.Checked = false;
						return;
					}
				}


				if (itemcheckeventargs.NewValue == CheckState.Checked) {
					itemOwner.Checked = true;
					scheduleOwner.Visible = true;
				} else if (itemcheckeventargs.NewValue == CheckState.Unchecked) {
					if (ctlCalOwnerListBox.GetCheckedItemCount() == 0) {
						itemcheckeventargs.NewValue = itemcheckeventargs.CurrentValue;
						itemOwner.Checked = true;
						return;
					}
					itemOwner.Checked = false;
					scheduleOwner.Visible = false;
				} else { } //do nothing
			} catch (Exception) {
				throw;
			} finally { }
			return;
		}
		public void OnScheduleReminder(object objValue, AppointmentEventArgs Apte) {
			bool boolCompactReminderVisible;
			try {
				if (!context.global.AllowUpdate_Calendar) return;
				if ((int)Apte.Appointment.Owner != context.global.LogonUserIdFromVoterTable) return;

				if (context.global.UserId == 5) ExtCore_Util.DisplayInformation(context, ExtCore_Debug.GetSourceLoc());
				DataRowView dataRowView = (DataRowView)Apte.Appointment.DataRow;
				if (context.global.UserId == 5) ExtCore_Util.DisplayInformation(context, ExtCore_Debug.GetSourceLoc());
				DataRow dataRow = dataRowView.Row;
				if (sqlappointment.AppointmentId.GetDataForSpecifiedRow(dataRow) == 0) return; //skip reminders not found in the table

				boolCompactReminderVisible = false;
				if (CompactReminder == null) boolCompactReminderVisible = true;
				else if (CompactReminder.formContainer == null) boolCompactReminderVisible = true;
				else if (!CompactReminder.formContainer.Visible) boolCompactReminderVisible = true;


				if (boolCompactReminderVisible) {
					CompactReminder = new TrlDesk_Compact_AppointmentReminder(context, globalDesk.formMain);
					CompactReminder.Prepare();
					CompactReminder.CreateReminder(Apte.Appointment.Schedule, Apte.Appointment);
					CompactReminder.LaunchAsModelessDialog();
					CompactReminder.Focus();
					CompactReminder.BringToFront();

				} else {
					CompactReminder.AddItem(Apte.Appointment);
				}
				if (CompactReminder.DialogResult == DialogResult.Cancel) {
					CompactReminder = null;
					return;
				}
			} catch (Exception e) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			}
		}
		public void OnSelectedCalendarChanged(object sender, EventArgs evArgs) {
			if (ChangingScheduleDate) return;
			var date = ctlCalendar.SelectionRange.Start;
			ctlSchedule.Date = date;
			return;
		}
		public void OnSelectedIndexChanged_Owner(object sender, EventArgs evArgs) {
			if (ctlCalOwnerListBox.SelectedIndex == -1) return;
			ExtDesk_ListBoxItem itemOwner;
			ScheduleAppointmentOwner scheduleOwner;

			itemOwner = (ExtDesk_ListBoxItem)ctlCalOwnerListBox.Items[ctlCalOwnerListBox.SelectedIndex];
			scheduleOwner = (ScheduleAppointmentOwner)itemOwner.Tag;
			ctlSchedule.CurrentOwner = scheduleOwner;
			return;
		}
		public void OnSelectedScheduleChanged(object sender, EventArgs evArgs) {
			DateTime date = ctlSchedule.SelectedDays.Start;
			ChangingScheduleDate = true;
			ctlCalendar.CurrentDate = date;
			ChangingScheduleDate = false;
			return;
		}
		public void OnViewChanged(object sender, EventArgs evArgs) {
			ctlCal_Day.Checked = false;
			ctlCal_Month.Checked = false;
			ctlCal_Week.Checked = false;
			ctlCal_WorkWeek.Checked = false;
			try {
				switch (ctlSchedule.View) {
					case ScheduleView.DayView:
						ctlCal_Day.Checked = true;
						ExtCore_Console.WriteLine(context, "DayView");
						break;
					case ScheduleView.MonthView:
						ctlCal_Month.Checked = true;
						ExtCore_Console.WriteLine(context, "MonthView");
						break;
					case ScheduleView.WeekView:
						ctlCal_Week.Checked = true;
						ExtCore_Console.WriteLine(context, "WeekView");
						break;
					case ScheduleView.WorkWeekView:
						ctlCal_WorkWeek.Checked = true;
						ExtCore_Console.WriteLine(context, "WorkWeek");
						break;
					default:
						ExtCore_Console.WriteLine(context, "View not found");
						break;
				}
			} catch (Exception e) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			}
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout) {
			PrepareControls_Scheduler(DockStyle.Left, Layout);

			ctlSplitterWidth = Layout.CreateSplitter(true);
			ctlSplitterWidth.Dock = DockStyle.Right;
			ctlSplitterWidth.RegisterSplitterMoved(splitters_Moved);
			ctlSplitterWidth.RegisterSplitterMoving(splitterWidth_SplitterMoving);

			PanelRight = Layout.CreatePanel(280, base.Height);
			PanelRight.Dock = System.Windows.Forms.DockStyle.Right;
			PrepareControls_PanelRight();

			base.CreateControlButton_Cancel();
			base.CreateControlButton("Print", ExtDesk_Icon.print16, OnClickPrint);

		}
		public void PrepareControls_Calendar(ExtDesk_Layout layout2, System.Windows.Forms.DockStyle dockstyle) {
			ctlCalendar = new Calendar();
			ctlCalendar.Dock = dockstyle;
			ctlCalendar.Location = new System.Drawing.Point(15, 15);
			ctlCalendar.Schedule = ctlSchedule; //Set Schedule property for ControlScheduleAppointment
			ctlCalendar.Size = new System.Drawing.Size(150, 300);
			ctlCalendar.WeekNumbers = true;
			ctlCalendar.TodayRect = true;
			ctlCalendar.SelectionStyle = CalendarSelectionStyle.MultipleRange;
			ctlCalendar.VisualStyle = VisualStyle.Office2007;
			ctlCalendar.FirstMonth = DateTime.Now;
			ctlCalendar.FirstDayOfWeek = CalendarDayOfWeek.Sunday;
		}
		public void PrepareControls_GetEmployees() {
			ScheduleAppointmentOwner scheduleOwner;
			TrlCore_SqlTable_Voter sqlvoter;
			ExtDesk_ListBoxItem itemOwner;

			int logonUserToVoterId = 0;

			sqlvoter = sqluser.sqlvoter;

			for (int intB = 0; intB < sqluser.dtable.Rows.Count; intB++) {
				sqluser.GetData(intB);

				if (!context.global.AllowRead_Calendar) continue;
				if (context.global.LogonUserIdFromVoterTable != 1 && sqlvoter.ContactId.Data == 1) continue;




				scheduleOwner = new ScheduleAppointmentOwner(sqlvoter.ContactId.Data, sqlvoter.GetFirstLast());
				scheduleOwner.Visible = false;

				itemOwner = new ExtDesk_ListBoxItem(context, sqlvoter.GetFirstLast(), sqlvoter.ContactId.Data, scheduleOwner);

				if (context.global.LogonUserIdFromVoterTable == sqlvoter.ContactId.Data) {
					itemOwner.Checked = true;
					scheduleOwner.Visible = true;
					logonUserToVoterId = sqlvoter.ContactId.Data;
				}
				ctlCalOwnerListBox.Add(itemOwner);
				ctlSchedule.Owners.Add(scheduleOwner);
			}
			if (logonUserToVoterId != 0) ctlCalOwnerListBox.SetIndex_ID(logonUserToVoterId);
			ctlCalOwnerListBox.RegisterItemCheckUser_After(OnItemCheck_Owner);
			ctlCalOwnerListBox.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Owner);
		}
		public void PrepareControls_ListBox(ExtDesk_Layout layout2, DockStyle DsDock) {

			ctlCalOwnerListBox = new ExtDesk_CheckedListBox(context);
			ctlCalOwnerListBox.Prepare();
			ctlCalOwnerListBox.HorizontalScrollbar = true;

			PrepareControls_GetEmployees();

			ctlCalOwnerListBox.Initializing = false;
		}
		public void PrepareControls_PanelRight() {

			var ctlLayout = new ExtDesk_Layout(context, PanelRight);

			PrepareControls_ListBox(ctlLayout, DockStyle.Fill);
			PrepareControls_Calendar(ctlLayout, DockStyle.Top);

			PanelRight.SetupSplit_OverUnder(ctlCalendar, ctlCalOwnerListBox);

			PanelRight.Width = ctlCalendar.Width;
			PanelRight.Splitter_Panel.RegisterSplitterMoved(splitters_Moved);
			PanelRight.Splitter_Panel.RegisterSplitterMoving(splitterHeight_SplitterMoving);

		}
		public void PrepareControls_Scheduler(DockStyle DsDock, ExtDesk_Layout Layout) {
			ctlSchedule = new Schedule();
			PrepareControls_Scheduler_Fields();
			ctlSchedule.View = ScheduleView.WeekView;
			ctlSchedule.DayNavigationButtons = true;
			ctlSchedule.DayColumns = 5;
			ctlSchedule.ShowToolTips = true;

			ctlSchedule.Dock = DsDock;
			ctlSchedule.DataMember = "TB042328";
			ctlSchedule.DataSource = sqlappointment.dset;

			ctlSchedule.Tag = sqlappointment;
			ctlSchedule.SetDataBinding(ctlSchedule.DataSource, ctlSchedule.DataMember);

			//Configuration
			ctlSchedule.WorkStartTime = new TimeSpan(0, 0, 0);
			ctlSchedule.WorkEndTime = new TimeSpan(24, 0, 0);
			ctlSchedule.VisualStyle = VisualStyle.Office2007;
			ctlSchedule.FirstDayOfWeek = ScheduleDayOfWeek.Monday;
			ctlSchedule.Dock = DockStyle.Fill;
			ctlSchedule.AddNewMode = AddNewMode.QuickAdd;
			ctlSchedule.AllowEdit = true;
			ctlSchedule.AllowDelete = false;
			ctlSchedule.AllowAppointmentDrag = AllowAppointmentDrag.Move | AllowAppointmentDrag.MoveToOwner | AllowAppointmentDrag.MoveToTime | AllowAppointmentDrag.Resize;
			if (context.global.sqldatabasePrimary.IsLicense) ctlSchedule.AllowAppointmentDrag = AllowAppointmentDrag.None;

			ctlSchedule.ShowOwnerList = true;
			ctlSchedule.ShowOwnersHeader = true;
			ctlSchedule.MultiOwner = true;
			ctlSchedule.ShowTimeAsClocks = false;
			ctlSchedule.ShowTimeHintOnAppointments = TimeHintOnAppointments.MouseOverOnly;

			if (context.UseQ) {
				ctlSchedule.StartTimeMember = sqlappointment.StartTime.GridColName;
				ctlSchedule.EndTimeMember = sqlappointment.EndTime.GridColName;
				ctlSchedule.TextMember = sqlappointment.Subject.GridColName;
				ctlSchedule.DescriptionMember = sqlappointment.Description.GridColName;
				ctlSchedule.AppointmentSettingsMember = sqlappointment.AppointmentSettingsMember.GridColName;
				ctlSchedule.OwnerMember = sqlappointment.EmployeeID_VoterId.GridColName;
				ctlSchedule.RecurrenceInfoMember = sqlappointment.RecurrenceInfoMember.GridColName;
			} else {
				ctlSchedule.StartTimeMember = "CL042336";
				ctlSchedule.EndTimeMember = "CL042334";
				ctlSchedule.TextMember = "CL042360";
				ctlSchedule.DescriptionMember = "CL042363";
				ctlSchedule.AppointmentSettingsMember = "CL042364";
				ctlSchedule.OwnerMember = "CL042331";
				ctlSchedule.RecurrenceInfoMember = "CL042367";
			}
			//Events
			ctlSchedule.AppointmentDoubleClick += OnAppointmentDoubleClick;
			ctlSchedule.AddingAppointment += OnAddingAppointment;
			ctlSchedule.Reminder += OnScheduleReminder;
			ctlSchedule.RemovingRecurrentAppointment += RemoveRecurrentAppointment;
			ctlSchedule.AppointmentAdded += OnAppointmentAdded;
			ctlSchedule.AppointmentChanged += OnAppointmentChanged;

			//Styling
			PrepareControls_Scheduler_Style();

			ctlSchedule.ViewChanged += OnViewChanged;

			ctlSchedule.Show();
			Layout.CtrlsCurrent.Add(ctlSchedule);
		}
		public void PrepareControls_Scheduler_Fields() {
			if (context.UseQ) {
				ctlSchedule.Fields.Add(new ScheduleField(sqlappointment.EventId.GridColName));
				ctlSchedule.Fields.Add(new ScheduleField(sqlappointment.AppointmentCategoryId.GridColName));
				ctlSchedule.Fields.Add(new ScheduleField(sqlappointment.ReminderDate.GridColName));
				ctlSchedule.Fields.Add(new ScheduleField(sqlappointment.ICalRRule.GridColName));
				ctlSchedule.Fields.Add(new ScheduleField(sqlappointment.ICalReminder.GridColName));
				ctlSchedule.Fields.Add(new ScheduleField(sqlappointment.IncludeWhenSharing.GridColName));
				ctlSchedule.Fields.Add(new ScheduleField(sqlappointment.Location.GridColName));
				if (context.global.IsInternalMarketingMode) {
					ctlSchedule.Fields.Add(new ScheduleField(sqlappointment.AvailableForNonProfitDemo.GridColName));
					ctlSchedule.Fields.Add(new ScheduleField(sqlappointment.AvailableForPoliticalDemo.GridColName));
				}
			} else {
				ctlSchedule.Fields.Add(new ScheduleField("CL042403"));
				ctlSchedule.Fields.Add(new ScheduleField("CL042329"));
				ctlSchedule.Fields.Add(new ScheduleField("CL042335"));
				ctlSchedule.Fields.Add(new ScheduleField("CL042333"));
				ctlSchedule.Fields.Add(new ScheduleField("CL046947"));
				ctlSchedule.Fields.Add(new ScheduleField("CL047981"));
				ctlSchedule.Fields.Add(new ScheduleField("CL048130"));
			}
		}

		private void PrepareControls_Scheduler_Style() {
			ImageList.ImageSize = new System.Drawing.Size(16, 16);
			ImageList.ColorDepth = ColorDepth.Depth24Bit;
			ImageList.TransparentColor = Color.Fuchsia;
			ImageList.Images.Add(ExtDesk_Icon.group_user16);
			ImageList.Images.Add(ExtDesk_Icon.microphone16);
			ImageList.Images.Add(ExtDesk_Icon.mobile_phone16);
			ImageList.Images.Add(ExtDesk_Icon.journal16);
			ImageList.Images.Add(ExtDesk_Icon.cash_16);
			ImageList.Images.Add(ExtDesk_Icon.flag_red_16);
			ImageList.Images.Add(ExtDesk_Icon.planner16);
			ctlSchedule.ImageList = ImageList;

			ScheduleField scheduleField;
			if (context.UseQ) scheduleField = ctlSchedule.Fields[sqlappointment.AppointmentCategoryId.GridColName];
			else scheduleField = ctlSchedule.Fields["CL042329"];

			ScheduleFormatStyle scheduleFormatStyle = new ScheduleFormatStyle();
			scheduleFormatStyle = new ScheduleFormatStyle();
			scheduleFormatStyle.BackColor = Color.FromArgb(204, 255, 204);
			ScheduleFormatCondition formatcondition = new ScheduleFormatCondition(scheduleField, ConditionOperator.Equal, (int)AppointmentCategory.Campaign);
			formatcondition.ImageIndex2 = 0;
			formatcondition.FormatStyle = scheduleFormatStyle;
			formatcondition.BorderColor = Color.Green;
			ctlSchedule.FormatConditions.Add(formatcondition);

			scheduleFormatStyle = new ScheduleFormatStyle();
			scheduleFormatStyle.BackColor = Color.FromArgb(198, 213, 221);
			formatcondition = new ScheduleFormatCondition(scheduleField, ConditionOperator.Equal, (int)AppointmentCategory.Telephone);
			formatcondition.ImageIndex2 = 1;
			formatcondition.FormatStyle = scheduleFormatStyle;
			ctlSchedule.FormatConditions.Add(formatcondition);

			scheduleFormatStyle = new ScheduleFormatStyle();
			scheduleFormatStyle.BackColor = Color.FromArgb(236, 233, 216);
			formatcondition = new ScheduleFormatCondition(scheduleField, ConditionOperator.Equal, (int)AppointmentCategory.Research);
			formatcondition.ImageIndex2 = 3;
			formatcondition.FormatStyle = scheduleFormatStyle;
			formatcondition.BorderColor = Color.Purple;
			ctlSchedule.FormatConditions.Add(formatcondition);

			scheduleFormatStyle = new ScheduleFormatStyle();
			scheduleFormatStyle.BackColor = Color.FromArgb(255, 240, 240);
			formatcondition = new ScheduleFormatCondition(scheduleField, ConditionOperator.Equal, (int)AppointmentCategory.Outreach);
			formatcondition.ImageIndex2 = 2;
			formatcondition.FormatStyle = scheduleFormatStyle;
			formatcondition.BorderColor = Color.Red;
			ctlSchedule.FormatConditions.Add(formatcondition);

			scheduleFormatStyle = new ScheduleFormatStyle();
			scheduleFormatStyle.BackColor = Color.FromArgb(204, 255, 255);
			formatcondition = new ScheduleFormatCondition(scheduleField, ConditionOperator.Equal, (int)AppointmentCategory.Event);
			formatcondition.ImageIndex2 = 4;
			formatcondition.FormatStyle = scheduleFormatStyle;
			formatcondition.BorderColor = Color.Teal;
			ctlSchedule.FormatConditions.Add(formatcondition);

			scheduleFormatStyle = new ScheduleFormatStyle();
			scheduleFormatStyle.BackColor = Color.WhiteSmoke;
			formatcondition = new ScheduleFormatCondition(scheduleField, ConditionOperator.Equal, (int)AppointmentCategory.Training);
			formatcondition.ImageIndex2 = 5;
			formatcondition.FormatStyle = scheduleFormatStyle;
			formatcondition.BorderColor = Color.Orange;
			ctlSchedule.FormatConditions.Add(formatcondition);


			if (context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() == "license") {
				scheduleFormatStyle = new ScheduleFormatStyle();

				scheduleFormatStyle.BackColor = Color.Gold;
				formatcondition = new ScheduleFormatCondition(scheduleField, ConditionOperator.Equal, (int)AppointmentCategory.PotentialReferralTask);
				formatcondition.ImageIndex2 = 3;
				formatcondition.FormatStyle = scheduleFormatStyle;
				formatcondition.BorderColor = Color.Yellow;
				ctlSchedule.FormatConditions.Add(formatcondition);

				scheduleFormatStyle = new ScheduleFormatStyle();
				scheduleFormatStyle.BackColor = Color.LightGray;
				formatcondition = new ScheduleFormatCondition(scheduleField, ConditionOperator.Equal, (int)AppointmentCategory.Housekeeping);
				formatcondition.FormatStyle = scheduleFormatStyle;
				formatcondition.BorderColor = Color.Gray;
				ctlSchedule.FormatConditions.Add(formatcondition);

				scheduleFormatStyle = new ScheduleFormatStyle();
				scheduleFormatStyle.BackColor = Color.Salmon;
				formatcondition = new ScheduleFormatCondition(scheduleField, ConditionOperator.Equal, (int)AppointmentCategory.Invoice);
				formatcondition.ImageIndex2 = 6;
				formatcondition.FormatStyle = scheduleFormatStyle;
				formatcondition.BorderColor = Color.DarkRed;
				// append to List
				ctlSchedule.FormatConditions.Add(formatcondition);

			}

		}
		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip) {
			PrepareToolStrip_User(toolstrip);
		}
		public void PrepareToolStrip_User(ExtDesk_ToolStrip ctlToolStrip) {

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

			if (sqlappointment.sqldatabase.IsLicense) {
				if (context.global.UserId == 5 || context.global.UserId == 43955 || context.global.UserId == 48883) ctlToolStrip.AddButton("Demo Slots", "[Internal] Create demo appointment slots.", ExtDesk_Icon.calendar16, OnClickCreateDemoSlots);
			}

		}
		public void RefreshData() {
			sqlappointment.strWhere = "";
			sqlappointment.SqlClear();
			TrlDesk_Compact_LoadAppointments ctlLoadAppointments = new TrlDesk_Compact_LoadAppointments(context, this);
			ctlLoadAppointments.sqlappointment = sqlappointment;
			ctlLoadAppointments.LaunchAsModalDialog();
			ctlLoadAppointments.FreeResources();
			LastRefreshTime = System.DateTime.Now;
			return;
		}
		public override void RefreshOnFocus() {
			//Internal Per Policy for Demo
			if (context.global.IsInternalMarketingMode) {
				TimeSpan ts;
				ts = System.DateTime.Now.Subtract(LastRefreshTime);
				if(ts.TotalSeconds>30) RefreshData();
			}
		}
		private void RemoveRecurrentAppointment(object sender, RemovingRecurrentAppointmentEventArgs RecArgs) {
			try {
				TrlCore.TrlCore_SqlTable_Appointment sqlt;
				TrlDesk_Compact_AppointmentRecurrenceOptDlg ctlApptRecurOpt = new TrlDesk_Compact_AppointmentRecurrenceOptDlg(context, formContainer);
				ctlApptRecurOpt.Prepare();
				ctlApptRecurOpt.ShowRecurrenceOptionDialog(RecArgs.RecurrentAppointment.Text, isRemoving: true);
				try {
					if (ctlApptRecurOpt.DialogResult == DialogResult.OK) {
						RecArgs.DeleteTheSeries = ctlApptRecurOpt.ApplyToTheSeries;
						sqlt = (TrlCore.TrlCore_SqlTable_Appointment)ctlSchedule.Tag;
						if (RecArgs.DeleteTheSeries) TrlDesk_SqlTableExtensionMethods_Appointment.Delete(sqlt, RecArgs.RecurrentAppointment.MasterAppointment, null);
						else TrlDesk_SqlTableExtensionMethods_Appointment.Delete(sqlt, RecArgs.RecurrentAppointment, null);
					} else {
						RecArgs.Cancel = true;
					}
				} finally {
					ctlApptRecurOpt.FreeResources();
				}
			} catch (Exception) {
				throw;
			}

		}
		private void splitterHeight_SplitterMoving(object sender, SplitterEventArgs Sple) {
			if (CurrentSplitY < 0) CurrentSplitY = PanelRight.Splitter_Panel.Location.Y;

			Sple.SplitY = CurrentSplitY;

			int flagS = (this.ctlCalendar.MonthSize.Height / 2);
			int intMinHeightTopPanel = (this.ctlCalendar.Top + ctlCalendar.MonthSize.Height);

			if (Sple.Y > CurrentSplitY + flagS) {
				CurrentSplitY = CurrentSplitY + ctlCalendar.MonthSize.Height;
				Sple.SplitY = CurrentSplitY;
			} else if (Sple.Y < CurrentSplitY - flagS) {
				if (Sple.Y > intMinHeightTopPanel) {
					CurrentSplitY = CurrentSplitY - ctlCalendar.MonthSize.Height;
					Sple.SplitY = CurrentSplitY;
				}
			} else {
				//do nothing
			}
		}
		private void splitters_Moved(
							 object sender,
							 SplitterEventArgs Sple) {

			this.CurrentSplitX = -1;
			this.CurrentSplitY = -1;
		}
		private void splitterWidth_SplitterMoving(object sender, SplitterEventArgs splittereventargs) {
			if (CurrentSplitX < 0) CurrentSplitX = ctlSplitterWidth.Location.X;

			splittereventargs.SplitX = CurrentSplitX;
			int flag = this.ctlCalendar.MonthSize.Width / 2;
			int intMaxWidhtT = this.Width - this.ctlCalendar.MonthSize.Width;
			if (splittereventargs.X > CurrentSplitX + flag && splittereventargs.X < intMaxWidhtT) {
				CurrentSplitX = CurrentSplitX + this.ctlCalendar.MonthSize.Width;
				splittereventargs.SplitX = CurrentSplitX;

			} else if (splittereventargs.X < CurrentSplitX - flag) {
				CurrentSplitX = CurrentSplitX - this.ctlCalendar.MonthSize.Width;
				splittereventargs.SplitX = CurrentSplitX;
			} else {
				//do nothing
			}
		}
	}
}
