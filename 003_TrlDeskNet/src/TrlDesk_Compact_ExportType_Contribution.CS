using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ExportType_Contribution : TrlDesk_Panel_Info
    {
        public ExtDesk_ListBox ctlExportType;

        public TrlDesk_Compact_ExportType_Contribution(TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
        {
            // Quasi-constructur
            WindowId = 51673;
            WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Select Contribution Export Type";
            ctlExportType = layout.CreateListBox(250, 190);
            ctlExportType.Add("Minnesota Finance 2002", 7068);
            ctlExportType.Add("Under $250 Thank-You List", 7131);
            ctlExportType.Add("Export General Purpose", 6097);
            ctlExportType.Add("Florida report", 14135);
            ctlExportType.SetIndex(7068);
        }
        protected override System.Windows.Forms.DialogResult Validate(object sender, System.EventArgs evArgs)
        {
            return System.Windows.Forms.DialogResult.OK;
        }
    }
 
}
