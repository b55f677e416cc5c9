namespace ExtDeskNet
{
  //
  public class ExtDesk_PrintObject_FontArial14Bold : ExtDesk_PrintObject
  {
    public ExtDesk_PrintObject_FontArial14Bold(ExtCore.ExtCore_Context context) : base(context) { }
    //
    public override void Print(ExtDesk_i_PrintElement printelement)
    {
      SetFont_Arial14Bold(printelement);
    }
    //
  }
  //
}
