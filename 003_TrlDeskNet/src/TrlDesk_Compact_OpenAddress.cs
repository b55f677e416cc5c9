/*
 * Shows a small progress window that either opens an address card or brings one that is already
 * open to the front, then closes itself. PrepareControls looks for an open window for AddressId
 * and picks the progress text to match. The work runs later, in one of two ways. Launch starts a
 * 100 ms timer whose single tick calls LaunchThread, or the form's Activated event calls
 * OnActivated. Either path activates the existing card after about one second of message pumping
 * or builds and launches a new TrlDesk_Card_Address, and then returns to the parent form with OK.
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


namespace TrlDeskNet
{
   public class TrlDesk_Compact_OpenAddress : TrlDesk_Panel_Form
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
            /// Inputs set by the caller: AddressId selects the record, AddressDescription becomes
            /// the window title, and CallerDataRow and sqltablecaller are handed to the new card.
            /// </summary>
            public int                 LogID;
            public int                 AddressId;
            public DataRow             CallerDataRow;
            public string              AddressDescription;
            public TrlCore_SqlDatabase sqldatabase;

            public TrlCore_SqlTable_Address sqladdresscaller;


        // Global variables:
            public bool FlgDoReminder = false;
            /// <summary>
            /// Set the first time OnActivated opens the card, so later activations do not open it
            /// again.
            /// </summary>
            private bool AddressRead = false;
            /// <summary>
            /// Holds either the open card found in PrepareControls or the card created by
            /// OpenAddress; a non-null value means switch to it instead of opening a new one.
            /// </summary>
            public TrlDesk_Card_Address CardAddress = null;


    // ############################################################################################################ >>
    //                                                    CONSTRUCTOR
        public TrlDesk_Compact_OpenAddress(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51790;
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
            // The timer is stopped and disposed on its first tick, so LaunchThread runs once for
            // each Launch, and FormsTimer is null afterwards.
            FormsTimer.Stop();
            FormsTimer.Dispose();
            FormsTimer = null;
            if ((CardAddress != null))
            {
                // Ten rounds of DoEvents, each followed by a 100 ms sleep, pump pending messages
                // for about one second before the existing card is activated.
                for (int i = 0; i < 10; i++)
                {
                    ExtCore_Application.DoEvents(context);
                    Thread.Sleep(100);
                }
                CardAddress.Activate();
                ReturnToParentForm(DialogResult.OK);
            }
            else { OpenAddress(); }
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
                if (CardAddress != null)
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            ExtCore_Application.DoEvents(context);
                            Thread.Sleep(100);
                        }
                        // This path activates the existing card's container form, whereas
                        // LaunchThread calls Activate on the card itself.
                        CardAddress.formContainer.Activate();
                        ReturnToParentForm(DialogResult.OK);
                    return;
                }
                // AddressRead means activation opens the card only the first time.
                if (!AddressRead)
                {
                    AddressRead = true;
                    OpenAddress();
                }
            }
            finally
            {
                // The flag is reset in finally, so an exception in OpenAddress does not block
                // later activations.
                ProcessingActivated = false;
            }
        }
        public void OpenAddress()
        {
            // Messages are pumped once so the progress label can paint before the card loads.
            ExtCore_Application.DoEvents(context);
            try
            {
                CardAddress = new TrlDesk_Card_Address(context, panelformOwner);
                CardAddress.RecordID = AddressId;
                CardAddress.CallerDataRow      = CallerDataRow;
                // The card gets a reference to the caller's table through GetReference_Static, not
                // the field itself.
                CardAddress.sqltableCaller     = ExtCore_SqlTable.GetReference_Static(context, sqltablecaller);
                CardAddress.Prepare();
                // The card is shown only when Prepare reports no initialization error; otherwise
                // nothing is displayed.
                if (!CardAddress.InitializationError) CardAddress.LaunchAsMDIForm();
            }
            finally
            {
                // This is in finally, so the progress window returns OK whether the card opened,
                // failed to initialize or threw.
                ReturnToParentForm(DialogResult.OK);
            }
        }

    // ############################################################################################################ >>
    //                                          LOCALIZED CONTROL PREPARATION METHODS

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            RegisterActivated(OnActivated);

            Text = AddressDescription;

            // An address that is already open in another window is reused: its panel form becomes
            // CardAddress, and the label says it is switching.
            ExtDesk_Form frmAlreadyOpen   = context.GlobalDesk().FindWindow_Address(AddressId);
            if (frmAlreadyOpen != null)   CardAddress = (TrlDesk_Card_Address) frmAlreadyOpen.panelform;

            layout.OpenSection();
                layout.OpenGroup("Progress");
                layout.NewLine();
                    if (CardAddress == null) {ctlProgressLabel = layout.CreateLabel("Waiting for data from SQL Server...", 200);}
                    else                      {ctlProgressLabel = layout.CreateLabel("Address is already open.  Switching...", 200);}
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
