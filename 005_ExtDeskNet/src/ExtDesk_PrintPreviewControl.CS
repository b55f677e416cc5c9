using ExtCore;

namespace ExtDeskNet
{
  //
  public class ExtDesk_PrintPreviewControl : System.Windows.Forms.PrintPreviewControl
  {
    //
    public ExtCore_Context context { get; set; }
    public ExtDesk_Control_Extension Extension => (ExtDesk_Control_Extension)base.Tag;
    public new object Tag
    {
      get => Extension.Tag;
      set => Extension.Tag = value;
    }
    //
    public ExtDesk_PrintPreviewControl(ExtCore_Context context)
    {
      this.context = context;
      base.Tag = new ExtDesk_Control_Extension(context, this);
    }
    //
  }
  //
}
