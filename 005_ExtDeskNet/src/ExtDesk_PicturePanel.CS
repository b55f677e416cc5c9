using System;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
  {
  public class ExtDesk_PicturePanel : ExtDesk_Panel_Form
    {
    public ExtDesk_PictureBox Picturebox { get; set; }

    public ExtDesk_PicturePanel(ExtCore_Context context) : base(context)
      {
      ShowToolStrip      = true;
      this.ShowControlPanel = false;
    }

/*------------------------------------------- gcs - Get Clipboard Source ------------------------*/
    public void OnClickGetClipboard(Object sender, EventArgs evArgs)
    {
      if(Picturebox.Modified)
        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - ctlimage.modified = true");
      if (Picturebox.GetImageFromClipboard() == false)
        return;
      Picturebox.Modified = true;
    }

/*------------------------------------------------- gfs - Get File Source -----------------------*/
    public void OnClickGetFile(Object sender, EventArgs evArgs)
    {
      if(Picturebox.Modified)
        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - ctlimage.modified = true");
      if (Picturebox.GetImageFromFile()==null)
        return;
      Picturebox.Modified = true;
    }

   protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      Picturebox = new ExtDesk_PictureBox(context);
      Picturebox.Size = panel.Size;
      panel.Controls.Add (Picturebox);
    }
   public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
    {
      toolstrip.AddButton("Get Image File",  "Get image file",  null,  OnClickGetFile);
      toolstrip.AddButton("Paste Image",  "Paste image",  ExtDesk_Icon.paste_clipboard16,   OnClickGetClipboard);
    }
  }
}
