using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ExportType_Expenditure : TrlDesk_Panel_Info
    {
        public ExtDesk_ListBox ctlExportType;

        public TrlDesk_Compact_ExportType_Expenditure(TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
        {
            // Quasi-constructur
            WindowId = 51674;
            WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Select Expenditure Export Type";
            ctlExportType = layout.CreateListBox(250, 190);
            ctlExportType.Add("Export General Purpose", 17262);
            ctlExportType.Add("Florida report", 14137);
            ctlExportType.SetIndex(17262);
        }

        protected override System.Windows.Forms.DialogResult Validate(object sender, System.EventArgs evArgs)
        {
            return System.Windows.Forms.DialogResult.OK;
        }
    }
  
}
