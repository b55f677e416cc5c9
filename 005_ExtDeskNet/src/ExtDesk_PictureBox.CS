using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.Data;

using ExtCore;

namespace ExtDeskNet
  {
  public class ExtDesk_PictureBox : PictureBox
    {
    public ExtCore_Context context { get; set; }
    public string FileName;
    public ExtCore_DescImage Dimg { get; set; }
    public bool FitToBox_Retired;

    public bool Modified { get; set; }
    public bool ValidData { get; set; }

    public int OriginalHeight { get; set; }
    public int OriginalWidth { get; set; }

    private EventHandler EventHandler_ImageChanged { get; set; }
    public event EventHandler ImageChanged;
    private bool HandlerActive_ImageChanged { get; set; }

    /*-----------------------------------------------------------------------------------------------*/
    public Stream ImageStream { get; set; }
    /*-----------------------------------------------------------------------------------------------*/
    /*-----------------------------------------------------------------------------------------------*/
    public ExtDesk_Control_Extension Extension
    {
      get { return (ExtDesk_Control_Extension)base.Tag; }
    }

    public object Tag
    {
      get { return Extension.Tag; }
      set { Extension.Tag = value; }
    }

    public byte[] ImageBytes
    {
      get { return GetImageBytes(); }
    }

    public Image ImageExt
    {
      set
      {
        Image = value;
        if (Extension.SkipEventProcessing)
          Modified = false;
        else
          Modified = true;
        if (this.ImageChanged != null && this.Modified == true)
          this.ImageChanged(this, new EventArgs());
      }
      get { return Image; }
    }

    public ExtDesk_PictureBox(ExtCore_Context context)
    {
      this.context = context;
      base.Tag = new ExtDesk_Control_Extension(context, this);
      AllowDrop = true;
      this.RegisterDragEnter(this.OnDragEnter);
      this.RegisterDragDrop(this.OnDragDrop);                             // File drag/drop registration
      ExtDesk_ContextMenuStrip ctxmenustrip = CreateContextMenuStrip(); if (ctxmenustrip != null) this.SetContextMenuStrip(ctxmenustrip);
      return;
    }

    public void RegisterImageChanged(EventHandler eventhandler)
    {
      EventHandler_ImageChanged = (EventHandler)System.Delegate.Combine(EventHandler_ImageChanged, eventhandler);
      if (HandlerActive_ImageChanged == false)
      {
        this.ImageChanged += new EventHandler(Wrap_ImageChanged);
        HandlerActive_ImageChanged = true; /* do not do before event registration */
      }
    }

    public void Wrap_ImageChanged(Object sender, EventArgs eventargs)
    {
      if (this.Extension.SkipEventProcessing == true)
        return;
      try
      {
        EventHandler_ImageChanged(sender, eventargs);
      }
      catch (Exception exception)
      {
        if (context.global.ShutdownRequested_UnableToReconnect == true) throw;
        ExtCore_Util.ProcessException_Core(context, exception);
      }
    }

    public virtual ExtDesk_ContextMenuStrip CreateContextMenuStrip()
    {
      if (context.global.Developer == false)
        return null; /* control not annotated for properties...no control specific menu strip is formed */
      ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);
      Extension.menuitemProperties = contextmenustrip.CreateMenuItem(ExtDesk_Icon.properties16, "[Internal] PictureBox Properties...", null, OnControlProperties);

      return contextmenustrip;
    }

    public void OnControlProperties(object sender, EventArgs eventargs)
    {
      ExtDesk_Compact_PropertyGrid compact = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)(object)this.TopLevelControl, this);
      compact.LaunchAsModalDialog();
      compact.FreeResources();
    }

    protected override void Dispose(bool disposing)
    {
      if (this.IsDisposed)
        return;
      if (disposing)
      {
        Extension.Deregister();
        if (HandlerActive_ImageChanged == true)
        {
          EventHandler_ImageChanged = null;
          ImageChanged -= new EventHandler(Wrap_ImageChanged);
          HandlerActive_ImageChanged = false;
        }
      }

      base.Dispose(disposing);
    }

    public static ExtDesk_PictureBox FreeResources_Static(ExtDesk_PictureBox picturebox)
    {
      return null;
    }

    public void AdjustSizeByHeight(int intHeight)
    {
      int intPercent = intHeight * 100 / this.Height;
      int intNewWidth = this.Width * intPercent / 100;
      this.SizeMode = PictureBoxSizeMode.StretchImage;
      this.Width = intNewWidth;
      this.Height = intHeight;
    }

    /*-----------------------------------------------------------------------------------------------*/
    public void OnClickGetImage(Object sender, EventArgs eventargs)
    { GetImageFromFile(); }

    /*-----------------------------------------------------------------------------------------------*/
    public void OnClickMouseEnter(Object sender, EventArgs eventargs)
    { Cursor.Current = Cursors.Hand; }

    /*-----------------------------------------------------------------------------------------------*/

    public void OnClickMouseLeave(Object sender, EventArgs eventargs)
    { Cursor.Current = Cursors.Default; }

    /*-----------------------------------------------------------------------------------------------*/
    public void PrepareMousePointerForLink()
    {
      this.DeregisterDragDrop(this.OnDragDrop);
      this.DeregisterDragEnter(this.OnDragEnter);
      this.AllowDrop = false;
      this.Cursor = Cursors.Hand;
    }

    /*-----------------------------------------------------------------------------------------------*/

    public void SaveImageToFile(String strFileName, String strExtension)
    {
      int intIndex;
      String strPath, strDirectoryNew;
      SaveFileDialog dialog = new SaveFileDialog();
      strExtension = strExtension.ToLower();

      ExtDesk_FileDialogFilter filter = new ExtDesk_FileDialogFilter();

      filter.AddFilterItem("Png Files (*.png)", "*.png", ".png");                   /* 0-based index */
      filter.AddFilterItem("Bmp Files (*.bmp)", "*.bmp", ".bmp");                   /* 0-based index */
      filter.AddFilterItem("Gif Files (*.gif)", "*.gif", ".gif");                   /* 0-based index */
      filter.AddFilterItem("Jpg Files (*.jpg)", "*.jpg", ".jpg");                   /* 0-based index */
      filter.AddFilterItem("Image Files (*.png;*.bmp;*.jpg;*.gif)", "*.png;*.bmp;*.jpg;*.gif", "png");  /* 0-based index */
      filter.AddFilterItem("All files (*.*)", "*.*", "");                               /* 0-based index */
      filter.SetIndexByExtension(strExtension, 5);                       /* 0-based index */

      dialog.SetDialogFilter(filter);

      dialog.InitialDirectory = ExtCore_User.GetRegistry(context, (int)ExtCore_Enum_Key.Directory_PictureBox_SaveImage, Directory.GetCurrentDirectory());

      dialog.FileName = strFileName;
      if (dialog.ShowDialog() != DialogResult.OK)
        return;

      (intIndex, strPath) = dialog.GetValidatedPath();

      if (intIndex != 0)
        return;

      strDirectoryNew = Path.GetDirectoryName(strPath);
      if (dialog.InitialDirectory != strDirectoryNew)      /* Update path if changed */
        ExtCore_User.SetRegistry(context, (int)ExtCore_Enum_Key.Directory_PictureBox_SaveImage, strDirectoryNew);

      if (Path.GetExtension(strPath) == "" && strExtension != "")
        strPath = strPath + strExtension;

      try
      {
        this.Image.Save(strPath);
      }
      catch
      {
        ExtCore_Util.DisplayError(context, "Unable to save image to file \"" + strPath + "\"");
        return;
      }

      string strMessage = "Image saved to file \"" + strPath + "\"";
      ExtCore_Util.DisplayResult(context, strMessage);
    }

    /*-----------------------------------------------------------------------------------------------*/
    /*-----------------------------------------------------------------------------------------------*/
    public void TestFileTypes()
    {
      if (this.Image.RawFormat.Equals(ImageFormat.Jpeg))
        MessageBox.Show(ExtCore_Debug.GetSourceLoc() + "RawFormat=" + this.Image.RawFormat);

      if (this.Image.RawFormat.Equals(ImageFormat.Bmp))
        MessageBox.Show(ExtCore_Debug.GetSourceLoc() + "RawFormat=" + this.Image.RawFormat);

      if (this.Image.RawFormat.Equals(ImageFormat.Gif))
        MessageBox.Show(ExtCore_Debug.GetSourceLoc() + "RawFormat=" + this.Image.RawFormat);

      if (this.Image.RawFormat.Equals(ImageFormat.Png))
        MessageBox.Show(ExtCore_Debug.GetSourceLoc() + "RawFormat=" + this.Image.RawFormat);

      MessageBox.Show(ExtCore_Debug.GetSourceLoc() + "RawFormat=" + this.Image.RawFormat);
    }

    public string GetFileExtension()
    {
      string strResult = "";
      if (FileName == null || FileName.Trim() == "")
        return strResult;
      strResult = Path.GetExtension(FileName);
      strResult = strResult.ToLower();
      return strResult;
    }
    protected bool GetFileName(out string strFileName, DragEventArgs dArgs)
    {
      bool bFoundFile=false;
      strFileName = String.Empty;
      if ((dArgs.AllowedEffect & DragDropEffects.Copy) != DragDropEffects.Copy)
        return bFoundFile;

      Array arrayData = (Array)dArgs.Data.GetData("FileName");
      if (arrayData == null)
        return bFoundFile;
      if (arrayData.Length != 1)
        return bFoundFile;
      if (!(arrayData.GetValue(0) is string))
        return bFoundFile;

      string[] filepaths = (string[])arrayData;
      strFileName =  filepaths[0];
      
      string strExtension = Path.GetExtension(strFileName);
      strExtension = strExtension.ToLower();
      if(strExtension == ".jpeg" || strExtension == ".jpg" || strExtension == ".png" || strExtension == ".bmp" || strExtension == ".gif")
        bFoundFile=true;
      return bFoundFile;
    }

    /*-----------------------------------------------------------------------------------------------*/

    public void OnDragDrop(object sender, DragEventArgs dArgs)
    {
      if (ValidData)
        ImageExt = new Bitmap(FileName);
    }

    /*-----------------------------------------------------------------------------------------------*/
    public void OnDragEnter(object sender, DragEventArgs dArgs)
    {
      ValidData = GetFileName(out FileName, dArgs);       /* Check for suported image file type */
      if (this.Enabled == false)
        ValidData = false;
      if (ValidData == true)
        dArgs.Effect = DragDropEffects.Copy;
      else dArgs.Effect = DragDropEffects.None;           /* Invalid data */
    }


    public string GetImageFromFile()
    {
      OpenFileDialog dialog = new OpenFileDialog(); dialog.Filter = "Png Files (*.png)|*.png";
      dialog.Filter += "|Bmp Files (*.bmp)|*.bmp";
      dialog.Filter += "|Gif Files (*.gif)|*.gif";
      dialog.Filter += "|Jpg Files (*.jpg)|*.jpg";
      dialog.Filter += "|Image Files (*.png;*.bmp;*.jpg;*.gif)|*.png;*.bmp;*.jpg;*.gif";
      dialog.Filter += "|All files (*.*)|*.*";   dialog.FilterIndex = 5;
      dialog.Title = "Open Image File";
      dialog.RestoreDirectory = false;
      dialog.InitialDirectory = Directory.GetCurrentDirectory();
      
      if (dialog.ShowDialog() != DialogResult.OK)
        return null;

      FileStream stream;
      try        { stream = File.OpenRead(dialog.FileName); }
      catch      { ExtDesk_Util.DisplayError("Unable to open file \"" + dialog.FileName + "\""); return null; }
      this.FileName = dialog.FileName;

      if (this.Dimg != null)
      {
        Byte[] bytes = new Byte[stream.Length];
        stream.Read(bytes, 0, (int)stream.Length);
        stream.Close();
        Dimg.Data = bytes;
        ImageExt = Dimg.GetImage();
      }
      else
      {
        ImageExt = Image.FromStream(stream);
        stream.Close();
      }

      return dialog.FileName;
    }

    public bool GetImageFromClipboard()
    {
      object oImage;

      oImage = Clipboard.GetDataObject().GetData(DataFormats.Bitmap);
      if (oImage == null)
      {
        MessageBox.Show("Clipboard does not contain an image");
        return false;
      }
      ImageExt = (Bitmap)oImage;
      this.Modified = true;
      return true;
    }

    public static Image Crop(Image image, Rectangle rectangle)
    {
      Bitmap newimage = new Bitmap(rectangle.Width, rectangle.Height);
      if (image == null)
        throw new System.ArgumentException("No valid bitmap");
      Graphics graphics = Graphics.FromImage(newimage);
      graphics.DrawImage(image, -rectangle.X, -rectangle.Y);
      return newimage;
    }

    public Bitmap SizeToBox()
    {
      Bitmap bitmapNew = new Bitmap(this.Width, this.Height);
      Graphics g = Graphics.FromImage(bitmapNew);
      Image img = Dimg.GetImage();
      g.DrawImage(img, 0, 0, this.Width, this.Height);
      return bitmapNew;
    }

    public byte[] GetImageBytes()
    {
      byte[] imageBytes = new byte[0];
      ImageConverter converter = new ImageConverter();
      try
      {
        imageBytes = (byte[])converter.ConvertTo(this.Image, imageBytes.GetType());
      }
      catch (Exception) { }
      return imageBytes;
    }

    /*-----------------------------------------------------------------------------------------------*/
    public ExtDesk_Form GetTopLevelForm()
    { return ExtDesk_Control.GetTopLevelForm(this); }

    public ExtDesk_Panel_Form GetTopLevelPanel()
    { return ExtDesk_Control.GetTopLevelPanel(this); }
    /*-----------------------------------------------------------------------------------------------*/
    public void OnImageChanged_Layout(object sender, EventArgs evArgs)
    {

      ExtDesk_Panel_Form panel_form = GetTopLevelPanel();

      if (panel_form == null)
      {
        ExtDesk_Form dform = GetTopLevelForm();
        if (dform == null)
          return;
        if (dform.Initializing == true)
          return;
        /* Manage text transfer on save only !!! */
        if (this.Dimg != null && this.Modified == true)
        {
           dform.ControlsUpdated = true;
           dform.BoundControlsUpdated = true;
           dform.BoundControlTextChanged();       // onsave
          return;
         }
      }

      if (panel_form != null)
      {
        if (panel_form.Initializing == true)
          return;
        /* Manage text transfer on save only !!! */
        if (this.Dimg != null && this.Modified == true)
        {
          panel_form.ControlsUpdated = true;
          panel_form.BoundControlsUpdated = true;
          panel_form.BoundControlTextChanged();     // onsave
        }
      }
    }
  }
}
