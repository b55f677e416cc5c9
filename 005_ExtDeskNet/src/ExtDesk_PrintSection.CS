using System.Collections; // ArrayList
using ExtCore;

namespace ExtDeskNet
{
  //
  public class ExtDesk_PrintSection
  {
    public ExtCore.ExtCore_Context context { get; set; }
    public ArrayList Columns = new ArrayList();
    public int SectionHeight;
    public int ySectionMax;
    public int ySectionTop;
    //
    public ExtDesk_PrintSection(ExtCore_Context context)
    {
      this.context=context;
    }
    //
  }// End-Class
}
