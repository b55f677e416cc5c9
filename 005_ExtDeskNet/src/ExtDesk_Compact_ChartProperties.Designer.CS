using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Compact_ChartProperties : ExtDesk_Panel_Process
    {
        #region CreateControls
        public ExtDesk_ComboBox ctlChartType;

        public ExtDesk_Compact_Chart Compactchart;

        public ExtDesk_Compact_ChartProperties(ExtCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 53365;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
            AutoCancel = true;
        }
        #endregion

        #region ActionCancel
        public async override System.Threading.Tasks.Task<int> ActionCancel()
        {
            ctlChartType.Restore();
            SetChartType();

            await base.ActionCancel();
            return 0;
        }
        #endregion

        #region ActionProcess
        public override DialogResult ActionProcess
        (
            object sender,
            EventArgs eventargs
        )
        {
            SetChartType();

            return DialogResult.OK;
        }
        #endregion

        public void LoadChartTypes()
        {
            int idx = 0;
            foreach (string strName in Enum.GetNames(typeof(System.Windows.Forms.DataVisualization.Charting.SeriesChartType)))
            {
                if (strName == "ThreeLineBreak")
                {
                    continue;
                }
                if (strName == "Renko")
                {
                    continue;
                }
                if (strName == "Kagi")
                {
                    continue;
                }
                if (strName == "PointAndFigure")
                {
                    continue;
                }
                if (strName == "SplineRange")
                {
                    continue;
                }
                ctlChartType.Add(strName, idx);
                idx++;
            }
        }

        #region OnSelectedIndexChanged_ChartType
        public void OnSelectedIndexChanged_ChartType
        (
            object sender,
            EventArgs evArgs
        )
        {
            SetChartType();
        }
        #endregion

        #region PrepareControls
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;

            this.Text = "Chart Properties";

            layout.OpenColumn();
            ctlChartType = layout.CreateComboBox
            (
                "Chart Type",
                100,
                300-45
            );
            layout.CloseColumn();
            ctlChartType.Sorted = true;
            LoadChartTypes();
            ctlChartType.Text = Compactchart.ChartType;
            ctlChartType.Checkpoint();
            ctlChartType.RegisterSelectedIndexChanged
            (
                                  OnSelectedIndexChanged_ChartType
            );
        }
        #endregion

        #region SetChartType
        public void SetChartType()
        {
            Compactchart.ChartType = ctlChartType.Text.Trim();
            Compactchart.SetChartType();
        }
        #endregion

        #region VerifyParameters
        public override void VerifyParameters()
        {
        }
        #endregion
    }
}
