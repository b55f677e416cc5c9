using ExtCore;

namespace ExtDeskNet
{
  //
  public class ExtDesk_PrintObject_Skel : ExtDesk_PrintObject
  {
    //
    public ExtDesk_PrintObject_Skel(ExtCore.ExtCore_Context context) : base(context) { }
    //
    public override void Print(ExtDesk_i_PrintElement printelement)
    {
      
    }
    //
  }
  //
}
