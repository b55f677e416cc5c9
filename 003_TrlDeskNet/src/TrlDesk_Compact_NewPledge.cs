/*
 * Collects the details of a new pledge: an accounting event, a strength, and either one amount
 * with a due date or a recurring amount whose schedule comes from an embedded recurrence panel.
 * PrepareControls builds the layout and fills the event and strength lists from the shared context
 * tables. It wires the event list and radio buttons only after their starting values are set, so
 * setup does not run those handlers. SetEnabledStatus makes only one payment mode editable at a
 * time. ActionProcess turns the panel's settings into PledgeRecurrencePattern and stops when that
 * pattern yields no dates. Callers must assign sqlpledgeheader first, or VerifyParameters aborts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.Json;
using System.Web;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using FecDisclosure;
using TrlCore;
using Microsoft.VisualBasic.CompilerServices;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_NewPledge : TrlDesk_Panel_Process
    {
    // ############################################################################################################ >>
    //                                                     CONTROLS

        // Event:
            public ExtDesk_ComboBox   ctlEvent;
            public ExtDesk_ComboBox   ctlStrength;
            public ExtDesk_DateTimePicker ctlDueDate;
            public ExtDesk_DecimalBox ctlAmount;
            public ExtDesk_DecimalBox ctlRecurringAmount;
            public ExtDesk_RadioButton ctlMultiplePayments;
            public ExtDesk_RadioButton ctlSinglePayment;
            /// <summary>
            /// Embedded recurrence editor; it is enabled only in multiple-payment mode and is the
            /// source of the dates that ActionProcess checks.
            /// </summary>
            private TrlDesk_Panel_Pledge_RecurrenceForm PledgePanel;


        // Objects:
            public TrlCore_SqlTable_PledgeHeader sqlpledgeheader;


        // Global variables:
            public TrlCore_Pledge_RecurrencePattern PledgeRecurrencePattern = null;


    // ############################################################################################################ >>
    //                                                   CONSTRUCTOR
        public TrlDesk_Compact_NewPledge(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            // Window identity and behaviour flags are handed to the base panel; each compact
            // window in this group has its own WindowId.
            WindowId = 51789;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
            AutoCancel = true;
        }


    // ############################################################################################################ >>
    //                                          LOCAL CONTROL EVENT HANDLERS

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            List<DateTime> vDates = null;
            bool flgNoErrors = true;
            // The recurrence is rebuilt from PledgePanel on every run, even when Single Payment is
            // checked. It is kept in the public field, where it stays readable after the dialog
            // returns.
            PledgeRecurrencePattern = PledgePanel.CreateRecurrence_vPledge();
            // Expands the pattern over its own start and end dates into a list of concrete dates;
            // only the count of that list is used here.
            vDates = PledgeRecurrencePattern.GetRecurrenceDatesArray(PledgeRecurrencePattern.StartDate, PledgeRecurrencePattern.EndDate);
            // Zero dates means the specification would produce no pledge record, so the process
            // aborts with an error instead of returning OK.
            if (vDates.Count < 1)
            {
                ExtDesk_Util.DisplayError( "Invalid pledge specification.  Please adjust specification so that it results in at least one pledge record." );
                return DialogResult.Abort;
            }
            else
            {
                return DialogResult.OK;
            }
        }
        /// <summary>
        /// After re-applying the enabled states, focus moves to the recurring amount, the field
        /// that multiple-payment mode uses.
        /// </summary>
        public void OnCheckedChanged_MultiplePayments(System.Object sender ,System.EventArgs eventargs )
        {
            SetEnabledStatus();
            ctlRecurringAmount.Focus();
        }
        /// <summary>
        /// After re-applying the enabled states, focus moves to the single amount field.
        /// </summary>
        public void OnCheckedChanged_SinglePayment(System.Object sender ,System.EventArgs eventargs )
        {
            SetEnabledStatus();
            ctlAmount.Focus();
        }
        /// <summary>
        /// Treats the item "(refresh list)" with id -1 as a command: the list is rebuilt from a
        /// forced reload and the user is told about it. Any other choice, including "(none)" with
        /// id 0, is left as it is.
        /// </summary>
        public void OnSelectedIndexChanged_Event(object sender, EventArgs evArgs)
        {
            int vId;

            ExtDesk_ComboBox cb = (ExtDesk_ComboBox)sender;
            vId = cb.GetId();
            if (vId == -1)
            {
                // The rebuild ends by setting SelectedIndex 0. If that raises this handler again,
                // the id is 0 and not -1, so no second refresh happens.
                PrepareControls_Event(true);
                MessageBox.Show("The list has been refreshed.");
            }
        }
    // ############################################################################################################ >>
    //                                          LOCALIZED CONTROL PREPARATION METHODS

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            string strFile;
            // The recurrence panel starts with both its start and its end set to this same current
            // moment.
            DateTime vDate = DateTime.Now;

            Text = "Create New Pledge";

            layout.OpenSection();
                layout.OpenColumn();
                    ctlEvent          = layout.CreateComboBox("Event", 240, 255);
                    ctlStrength       = layout.CreateComboBox("Strength", 240, 255);
                    ctlSinglePayment  = layout.CreateRadioButton("Single Payment", 150, true);
                    // Moves the next control 30 units to the right on the same row; the same
                    // offset comes before each following control on these rows.
                    layout.x += 30;
                    ctlAmount         = layout.CreateDecimalBox("Amount", 110, 2);
                    layout.x += 30;
                    ctlDueDate        = layout.CreateDateTimePicker("Due Date", 110);
                    ctlDueDate.ShowCheckBox = false;
                    // Starts the multiple-payments row below the single-payment controls.
                    layout.NewLine();
                    ctlMultiplePayments = layout.CreateRadioButton("Multiple Payments", 150, true);
                    layout.x += 30;
                    ctlRecurringAmount  = layout.CreateDecimalBox("Recurring Amount", 110, 2);
                    PledgePanel         = new TrlDesk_Panel_Pledge_RecurrenceForm(context);
                    PledgePanel.Prepare_vPledge(vDate, vDate);		// Will initialize the panel's pledge receurrence pattern; also populate controls if applicable.
            // The recurrence panel gets a fixed height and is placed on the multiple-payments row
            // after the recurring amount, using the same 30-unit offset.
            PledgePanel.Height = 260;
            layout.x += 30;
            layout.PlaceControl(PledgePanel);
                    layout.NewLine();

                layout.CloseColumn();
            layout.CloseSection();

            // The event list is filled before its change handler is registered, so the
            // SelectedIndex 0 set during the fill does not reach OnSelectedIndexChanged_Event.
            PrepareControls_Event();
            ctlEvent.AutoSizeDropDownWidth();
            ctlEvent.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Event);

            PrepareControls_Strength();
            // Single payment is the starting mode. It is checked before the CheckedChanged
            // handlers are registered, so their focus changes do not run during setup, and
            // SetEnabledStatus is called directly instead.
            ctlSinglePayment.Checked = true;

            // ctlAmount is named as the control to select, matching the single-payment default.
            Control_Select = ctlAmount;
            SetEnabledStatus();

            ctlSinglePayment.RegisterCheckedChanged(OnCheckedChanged_SinglePayment);
            ctlMultiplePayments.RegisterCheckedChanged(OnCheckedChanged_MultiplePayments);
        }
        public void PrepareControls_Event()
        {
            // BeginUpdate and EndUpdate bracket the adds so the list redraws only once. The
            // finally makes EndUpdate run even if loading the events throws.
            ctlEvent.BeginUpdate();
            try
            {
                // The two fixed items always come first: "(none)" with id 0 and "(refresh list)"
                // with id -1, which OnSelectedIndexChanged_Event watches for.
                ctlEvent.Add("(none)", 0);
                ctlEvent.Add("(refresh list)", -1);
                // Loads the event table into context.global.sqlevent; each GetData(i) below makes
                // row i the current row that the field reads use.
                context.global.GetEvents();
                for (int i = 0; i < context.global.sqlevent.dtable.Rows.Count; i++)
                {
                    context.global.sqlevent.GetData(i);
                    // Only rows marked as accounting events and not hidden are listed, each under
                    // its EventName and keyed by its EventId.
                    if (context.global.sqlevent.AccountingEvent.Data && !context.global.sqlevent.Hide.Data) {ctlEvent.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);}
                }
            }
            finally
            {
                ctlEvent.EndUpdate();
            }
            // Index 0 is always "(none)", so the list opens with no event chosen.
            ctlEvent.SelectedIndex = 0;
        }
        public void PrepareControls_Event(bool flgValue)
        {
            // Old items are cleared first because PrepareControls_Event only appends.
            ctlEvent.Items.Clear();
            // Calls GetEvents(true) before the normal fill, which then calls GetEvents() again
            // before it reads rows.
            context.global.GetEvents(true);
            PrepareControls_Event();
            // After the fill, sqlevent's current row is the last row its loop read. If that row is
            // an accounting event, the list moves to that id and replaces the "(none)" selection.
            if (context.global.sqlevent.AccountingEvent.Data) ctlEvent.SetIndex_Id(context.global.sqlevent.EventId.Data);
        }
        public void PrepareControls_Strength()
        {
            // Lists every strength type from the primary database's table in row order, keyed by
            // StrengthId; unlike the event list, no "(none)" entry is added.
            for (int i = 0; i < context.global.sqldatabasePrimary.sqlpledgestrengthtype.dtable.Rows.Count; i++)
            {
                context.global.sqldatabasePrimary.sqlpledgestrengthtype.GetData(i);
                ctlStrength.Add(context.global.sqldatabasePrimary.sqlpledgestrengthtype.StrengthDesc.Text, context.global.sqldatabasePrimary.sqlpledgestrengthtype.StrengthId.Data);
            }
            // The first strength row is preselected.
            ctlStrength.SelectedIndex = 0;
        }
        public void SetEnabledStatus()
        {
            // Only one payment mode is editable at a time: single uses ctlAmount and ctlDueDate,
            // and multiple uses ctlRecurringAmount and the recurrence panel.
            if (ctlSinglePayment.Checked)
                {
                    ctlAmount.Enabled            = true;
                    ctlDueDate.Enabled           = true;
                    ctlRecurringAmount.Enabled   = false;
                    PledgePanel.Enabled = false;
                }
            else
                {
                    ctlAmount.Enabled            = false;
                    ctlDueDate.Enabled           = false;
                    ctlRecurringAmount.Enabled   = true;
                    PledgePanel.Enabled = true;
            }
        }
    // ############################################################################################################ >>
    //                                                   LOGIC METHODS

        public override void VerifyParameters()
        {
            // sqlpledgeheader must be assigned by the caller; if it is null, the code stops with a
            // missing-parameter abend that names VerifyParameters as the source.
            if (sqlpledgeheader == null) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc("VerifyParameters"), "sqlPledgeHeader==null");
        }
    }
}
