using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ExportType_LawnSign : TrlDesk_Panel_Info
    {
        public ExtDesk_ListBox ctlExportType;

        public TrlDesk_Compact_ExportType_LawnSign(TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
        {
            // Quasi-constructur
            WindowId = 51675;
            WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Select Lawn Sign Export Type";
            ctlExportType = layout.CreateListBox(250, 190);
            ctlExportType.Add("Grid Contents", 222);
            ctlExportType.Add("Tab-Delimited ASCII file", 7119);
            ctlExportType.SetIndex(7119);
        }

        protected override System.Windows.Forms.DialogResult Validate(object sender, System.EventArgs evArgs)
        {
            return System.Windows.Forms.DialogResult.OK;
        }
    }
  
}
