/*
 * Shows a small progress window that opens a voter card or brings one that is already open to the
 * front, then hands control back to its parent. PrepareControls looks for an open window for
 * VoterId and sets the progress text. The work runs later, either from the single tick of the 100
 * ms timer started by Launch or from the first Activated event. If a card already exists, both
 * paths pump messages for about one second and then activate it. Otherwise FlgDoReminder chooses
 * between the full open, which passes caller context and the progress label to the card, and a
 * reminder open that passes only the record id.
 */
using System;
using System.Data;
using System.Text.Json;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using FecDisclosure;
using TrlCore;
using Microsoft.VisualBasic.CompilerServices;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_OpenVoter : TrlDesk_Panel_Form
    {
    // ############################################################################################################ >>
    //                                                     CONTROLS

        // Forms:
            public ExtDesk_Form        FrmParent;

        // Timers
            public ExtDesk_Forms_Timer FormsTimer;

        // Labels
            private ExtDesk_Label      ctlProgressLabel;


        // Objects:
            public ExtCore_SqlTable    sqltablecaller;
            /// <summary>
            /// Inputs set by the caller: VoterId selects the record, VoterDescription becomes the
            /// title, and sqldatabase, CallerDataRow and sqltablecaller are used by the full open.
            /// </summary>
            public int                 LogID;
            public int                 VoterId;
            public DataRow             CallerDataRow;
            public string              VoterDescription;
            public TrlCore_SqlDatabase sqldatabase;

            public TrlCore_SqlTable_Voter sqlvotercaller;


        // Global variables:
            public bool FlgDoReminder = false;
            /// <summary>
            /// Set the first time OnActivated opens a card, so later activations do not open
            /// another one.
            /// </summary>
            private bool VoterRead = false;
            /// <summary>
            /// Holds the open card found in PrepareControls or the card just created; a non-null
            /// value means switch to it instead of opening a new one.
            /// </summary>
            public TrlDesk_Card_Voter CardVoter = null;


    // ############################################################################################################ >>
    //                                                    CONSTRUCTOR
        public TrlDesk_Compact_OpenVoter(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51791;
            WindowPreferenceVersion = 1;
            ShowControlPanel = false;
        }


    // ############################################################################################################ >>
    //                                             SPECIALIZED METHODS

        public void Launch() {
            // The work is deferred to a timer tick 100 ms later instead of running inside Launch.
            FormsTimer = new ExtDesk_Forms_Timer(context);
            FormsTimer.RegisterTick(LaunchThread);
            FormsTimer.Interval = 100;
            FormsTimer.Start();
        }
        public void LaunchThread(object sender, EventArgs eventargs)
        {
            // Stopping and disposing the timer on its first tick makes LaunchThread run once for
            // each Launch.
            FormsTimer.Stop();
            FormsTimer.Dispose();
            FormsTimer = null;
            // With an existing card, ten DoEvents rounds with 100 ms sleeps (about one second)
            // come before activation; with no card, FlgDoReminder picks the reminder open or the
            // full open.
            if ((CardVoter != null))
            {
                for (int i = 0; i < 10; i++)
                {
                    ExtCore_Application.DoEvents(context);
                    Thread.Sleep(100);
                }
                CardVoter.Activate();
                ReturnToParentForm(DialogResult.OK);
            }
            else if (FlgDoReminder) OpenVoter_Reminder(); else OpenVoter();
        }

    // ############################################################################################################ >>
    //                                                    LOCAL FORM EVENT HANDLERS

        protected void OnActivated(System.Object sender, System.EventArgs eventargs)
        {
            // ProcessingActivated blocks re-entry, because the DoEvents calls below can raise
            // Activated again while this handler is still running.
            if (ProcessingActivated) return;
            try
            {
                ProcessingActivated = true;
                if (CardVoter != null)
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            ExtCore_Application.DoEvents(context);
                            Thread.Sleep(100);
                        }
                        // This path activates the card's container form, whereas LaunchThread
                        // calls Activate on the card itself.
                        CardVoter.formContainer.Activate();
                        ReturnToParentForm(DialogResult.OK);
                    return;
                }
                // VoterRead limits opening from activation to the first time; the open follows the
                // same FlgDoReminder choice as LaunchThread.
                if (!VoterRead)
                {
                    VoterRead = true;
                    if (FlgDoReminder) OpenVoter_Reminder(); else OpenVoter();
                }
            }
            finally
            {
                // The flag is reset in finally, so an exception while opening does not block later
                // activations.
                ProcessingActivated = false;
            }
        }
        public void OpenVoter()
        {
            // Messages are pumped once so the progress label can paint before the card loads.
            ExtCore_Application.DoEvents(context);
            try
            {
                // The full open passes sqldatabase, a null argument and this window's progress
                // label to the card constructor, then sets the caller row and a reference to the
                // caller's table.
                CardVoter = new TrlDesk_Card_Voter(context, panelformOwner, sqldatabase, null, ctlProgressLabel);
                CardVoter.RecordID = VoterId;
                CardVoter.CallerDataRow      = CallerDataRow;
                CardVoter.sqltableCaller     = ExtCore_SqlTable.GetReference_Static(context, sqltablecaller);
                CardVoter.Prepare();
                // The card is shown only when Prepare reports no initialization error.
                if (!CardVoter.InitializationError) CardVoter.LaunchAsMDIForm();
            }
            finally
            {
                // This is in finally, so the window returns OK whether the card opened, failed to
                // initialize or threw.
                ReturnToParentForm(DialogResult.OK);
            }
        }
        /// <summary>
        /// The reminder variant builds the card with the two-argument constructor and sets only the
        /// record id: no caller row, caller table, database or progress label.
        /// </summary>
        public void OpenVoter_Reminder()
        {
            ExtCore_Application.DoEvents(context);
            try
            {
                CardVoter = new TrlDesk_Card_Voter(context, panelformOwner);
                CardVoter.RecordID           = VoterId;
                CardVoter.Prepare();
                if (!CardVoter.InitializationError) CardVoter.LaunchAsMDIForm();
            }
            finally
            {
                // This is in finally, so the window returns OK on every outcome of the reminder
                // open.
                ReturnToParentForm(DialogResult.OK);
            }
        }

    // ############################################################################################################ >>
    //                                          LOCALIZED CONTROL PREPARATION METHODS

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            RegisterActivated(OnActivated);

            Text = VoterDescription;

            // A voter that is already open elsewhere is reused: its panel form becomes CardVoter,
            // and the label says it is switching.
            ExtDesk_Form frmAlreadyOpen   = context.GlobalDesk().FindWindow_Voter(VoterId);
            if (frmAlreadyOpen != null)   CardVoter = (TrlDesk_Card_Voter) frmAlreadyOpen.panelform;

            layout.OpenSection();
                layout.OpenGroup("Progress");
                layout.NewLine();
                    if (CardVoter == null) {ctlProgressLabel = layout.CreateLabel("Waiting for data from SQL Server...", 200);}
                    else                      {ctlProgressLabel = layout.CreateLabel("Voter is already open.  Switching...", 200);}
                layout.NewLine();
                // Pulls the layout position up 4 units before the group closes.
                layout.y -= 4;
            layout.CloseGroup();
            layout.CloseSection();
        }
    // ############################################################################################################ >>
    //                                                   LOGIC METHODS

        public override void VerifyParameters()
        {
        }
    }
}
