namespace ExtDeskNet
{
  //
  public class ExtDesk_PrintObject_FontArial8 : ExtDesk_PrintObject
  {
    public ExtDesk_PrintObject_FontArial8(ExtCore.ExtCore_Context context) : base(context) { }
    //
    public override void Print(ExtDesk_i_PrintElement printelement)
    {
      SetFont_Arial8(printelement);
    }
    //
  }
  //
}
