using ExtCore;

namespace ExtDeskNet
{
  //
  public class ExtDesk_PrintObject : ExtDesk_i_PrintIprintable
  {
    public ExtCore.ExtCore_Context context { get; set; }
    //
    public ExtDesk_PrintObject(ExtCore.ExtCore_Context context) => this.context = context;
    //
    public virtual void Print(ExtDesk_i_PrintElement printelement)
    {
      // Implement in derived
    }
    //
    public void SetFont_Arial10( ExtDesk_i_PrintElement printelement )
    {
      printelement.Font (ExtDesk_Font.Arial_10pt_Regular);
    }
    //
    public void SetFont_Arial10Bold( ExtDesk_i_PrintElement printelement )
    {
      printelement.Font (ExtDesk_Font.Arial_10pt_Bold);
    }
    //
    public void SetFont_Arial12( ExtDesk_i_PrintElement printelement )
    {
      printelement.Font (ExtDesk_Font.Arial_12pt_Regular);
    }
    //
    public void SetFont_Arial12Bold( ExtDesk_i_PrintElement printelement )
    {
      printelement.Font (ExtDesk_Font.Arial_12pt_Bold);
    }
    //
    public void SetFont_Arial14( ExtDesk_i_PrintElement printelement )
    {
      printelement.Font (ExtDesk_Font.Arial_14pt_Regular);
    }
    //
    public void SetFont_Arial14Bold( ExtDesk_i_PrintElement printelement )
    {
      printelement.Font (ExtDesk_Font.Arial_14pt_Bold);
    }
    //
    public void SetFont_Arial16( ExtDesk_i_PrintElement printelement )
    {
      printelement.Font (ExtDesk_Font.Arial_16pt_Regular);
    }
    //
    public void SetFont_Arial16Bold( ExtDesk_i_PrintElement printelement )
    {
      printelement.Font (ExtDesk_Font.Arial_16pt_Bold);
    }
    //
    public void SetFont_Arial8( ExtDesk_i_PrintElement printelement )
    {
      printelement.Font (ExtDesk_Font.Arial_8pt_Regular);
    }
    //
  } // End-Class
  //
}
