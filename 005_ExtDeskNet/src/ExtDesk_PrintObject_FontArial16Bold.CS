namespace ExtDeskNet
{
  //
  public class ExtDesk_PrintObject_FontArial16Bold : ExtDesk_PrintObject
  {
    public ExtDesk_PrintObject_FontArial16Bold(ExtCore.ExtCore_Context context) : base(context) { }
    //
    public override void Print(ExtDesk_i_PrintElement printelement)
    {
      SetFont_Arial16Bold(printelement);
    }
    //
  }
  //
}
