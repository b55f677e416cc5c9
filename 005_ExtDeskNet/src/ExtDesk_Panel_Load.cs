/*
 * Abstract top-level panel that shows a "Loading data from server..." label and, once activated,
 * runs the subclass's LoadData and closes with DialogResult.OK. PrepareControls registers
 * OnActivated_User as the load-before-paint handler, initializes the global context and lays out
 * the progress label. Activation starts a 10 ms timer, and its first tick does the loading, so
 * LoadData runs from a timer tick rather than inside activation. The Activated and DataRead flags
 * keep each of these steps to a single run.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public abstract class ExtDesk_Panel_Load: ExtDesk_Panel_Form
    {
        #region Controls

        private bool                   DataRead      { get; set; }
        private bool                   Activated     { get; set; }
        private ExtDesk_Forms_Timer    TimerRefresh  { get; set; }
        private ExtDesk_Label          Label_Progress { get; set; }
        #endregion

        public ExtDesk_Panel_Load(ExtCore_Context context, object objOwner) : base(context, objOwner)
        {
            TopLevelPanelForm = true;
        }

        public override void OnActivated_User(object sender, System.EventArgs eventargs)
        {
            // OnActivated_User can be reached through this override and through the handler
            // registered in PrepareControls, so the flag stops a second call from starting another
            // timer.
            if (Activated)
                return;
            Activated = true;
            if (!DataRead)
            {
                TimerRefresh = new ExtDesk_Forms_Timer(context);
                TimerRefresh.RegisterTick(OnTimerElapsed);
                TimerRefresh.Interval = 10;
                TimerRefresh.Start();
            }
        }

        private void OnTimerElapsed(object sender, System.EventArgs eventargs)
        {
            // A tick that arrives while loading is under way returns here, because DataRead is set
            // before LoadData is called.
            if (DataRead)
                return;
            // The timer is stopped, disposed and cleared before loading, so its first tick is the
            // only one that loads.
            TimerRefresh.Stop();
            TimerRefresh.Dispose();
            TimerRefresh = null;
            DataRead = true;
            ExtCore_Application.DoEvents(context);
            LoadData();
            // The panel closes only after LoadData returns; if LoadData throws, this line is not
            // reached.
            ReturnToParentForm(DialogResult.OK);
        }

        public abstract void LoadData();

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            PanelMain.RegisterLoadBeforePaint(OnActivated_User);

            context.global.Initialize();

            layout.OpenSection();
            layout.OpenGroup("Progress");
            layout.NewLine();
            Label_Progress = layout.CreateLabel("Loading data from server...", 200);
            layout.NewLine();
            // This pulls the layout cursor up by 4 after the final NewLine, before the group is
            // closed.
            layout.y -= 4;
            layout.CloseGroup();
            layout.CloseSection();
        }

        public override void VerifyParameters()
        {
            
        }
    }
}
