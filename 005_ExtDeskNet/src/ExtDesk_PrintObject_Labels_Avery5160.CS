using ExtCore;

namespace ExtDeskNet
{
  //
  public class ExtDesk_PrintObject_Labels_Avery5160 : ExtDesk_i_PrintIprintable
  {
    public ExtCore.ExtCore_Context Context { get; set; }
    public string bodystyle;
    public ExtDesk_i_Draw_LabelAddress AddressObj1;
    public ExtDesk_i_Draw_LabelAddress AddressObj2;
    public ExtDesk_i_Draw_LabelAddress AddressObj3;
    public int LabelCount;
    //
    public ExtDesk_PrintObject_Labels_Avery5160(ExtCore.ExtCore_Context context)
    {
      Context = context;
    }
    //
    public void AddLabel(ExtDesk_i_Draw_LabelAddress drawlabeladdress)
    {
      LabelCount++;
      if (LabelCount == 1)
      {
        AddressObj1 = drawlabeladdress;
        return;
      }
      if (LabelCount == 2)
      {
        AddressObj2 = drawlabeladdress;
        return;
      }
      if (LabelCount == 3)
      {
        AddressObj3 = drawlabeladdress;
        return;
      }
      throw new ExtCore_Exception();
    }
    //
    void ExtDesk_i_PrintIprintable.Print(ExtDesk_i_PrintElement element)
    {
      switch (bodystyle)
      {
        case "newpage":
          element.AddNewPage();
          break;
        case "skipbox":  // Skip box labeled
          element.AddLabelAddressBox(270, 100, null);
          element.AddBlankBox(10, 100);
          break;
        case "body":
          if (AddressObj1 != null)
          {
            element.AddLabelAddressBox(263, 100, AddressObj1);
            element.AddBlankBox(13, 100);
          }
          if (AddressObj2 != null)
          {
            element.AddLabelAddressBox(263, 100, AddressObj2);
            element.AddBlankBox(13, 100);
          }
          if (AddressObj3 != null)
          {
            element.AddLabelAddressBox(263, 100, AddressObj3);
            element.AddBlankBox(13, 100);
          }
          break;
        case "newrow":
          element.AddColumnNewRow(100);
          break;
      }// End-switch
    }// End-Print
  }// End-Class
}
