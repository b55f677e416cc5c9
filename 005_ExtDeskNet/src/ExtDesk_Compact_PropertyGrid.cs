using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Developer dialog that shows the properties of one object (usually a control) in a
    /// PropertyGrid, where they can be read and changed.
    /// </summary>
    public class ExtDesk_Compact_PropertyGrid : ExtDesk_Panel_Info
    {
        public object SelectedObject { get; set; }
        public PropertyGrid ctlPropertyGrid { get; set; }

        public ExtDesk_Compact_PropertyGrid(ExtCore_Context context, ExtDesk_Form formOwner, object objSelected) : base(context, formOwner)
        {
            SelectedObject = objSelected;
            Text = "Properties - " + (objSelected is Control ? ((Control)objSelected).Name + " " : "") + objSelected.GetType().Name;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ctlPropertyGrid = new PropertyGrid();
            ctlPropertyGrid.Size = new System.Drawing.Size(400, 500);
            ctlPropertyGrid.SelectedObject = SelectedObject;
            layout.AddControl(ctlPropertyGrid);
        }

        protected override DialogResult Validate(object sender, System.EventArgs evArgs)
        {
            return DialogResult.OK;
        }
    }
}
