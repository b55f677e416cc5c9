using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_EventMetrics : TrlDesk_Panel_Metric
    {
        public TrlCore.TrlCore_SqlTable_Event sqlevent;

        public TrlDesk_Compact_EventMetrics(TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
        {
            // Quasi-constructur
            WindowId = 52822;
            WindowPreferenceVersion = 1;
            ShowToolStrip = true;
        }
        public override void AfterConstructor()
        {
            PrepareData();
            sqltableBase = sqlevent;
        }

        public override void DefineMetrics()
        {
            DefineMetric(sqlevent.ContributionTotal, "Contributions");
        }

        public static ExtDesk_Panel_Form GetDashboardInstance(TrlCore.TrlCore_Context context)
        {
            var dialog = new ExtDesk_Compact_Progress(context, null, 0);
            dialog.LaunchAsModelessDialog();
            dialog.SetText("Preparing event metrics...");

            TrlDesk_Compact_EventMetrics panel;
            try
            {
                panel = new TrlDesk_Compact_EventMetrics(context, null);
                panel.Size = new System.Drawing.Size(400, 200);
                panel.Prepare();
            }
            finally
            {
                dialog.formContainer.CloseInProgress = true;
                dialog.formContainer.Close();
            }

            return panel;
        }

        public override void LoadData()
        {
            if (sqlevent.EventId.Data != 0)  // already loaded?
                return;

            sqlevent.SqlRead(null, 1);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Event Metrics");
        }

        public override void PrepareData()
        {
             if (sqlevent != null)
                return;


            sqlevent = new TrlCore.TrlCore_SqlTable_Event(context);
            sqlevent.SelectColumn(sqlevent.EventId);
            sqlevent.SelectColumn(sqlevent.ContributionTotal);
            sqlevent.CreateDataTable();
        }
    }

}
