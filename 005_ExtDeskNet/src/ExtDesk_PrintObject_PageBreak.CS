namespace ExtDeskNet
{
  //
  public class ExtDesk_PrintObject_PageBreak : ExtDesk_PrintObject
  {
    public ExtDesk_PrintObject_PageBreak(ExtCore.ExtCore_Context context) : base(context) { }
    //
    public override void Print(ExtDesk_i_PrintElement printelement)
    {
      printelement.AddNewPage();
    }
    //
  }
  //
}
