using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
  {
  public class ExtDesk_PictureBoxScrollablePanel : ExtDesk_Panel
    {
    public bool AllowCropping { get; set; }  
    private bool _Selecting { get; set; }
    private Rectangle _Selection;

    public bool ShowToolStrip { get; set;} = true;

    public ExtDesk_Panel            Panel { get; set; }
    private ExtDesk_PictureBox      PictureBox { get; set; }
    public ExtDesk_ToolStrip        ToolStrip { get; set; }

    private ExtDesk_ToolStripLabel  ctlDragLabel { get; set; }

    private ExtDesk_ToolStripButton ctlButtonUndo { get; set; }
    private ExtDesk_ToolStripButton ctlButtonRedo { get; set; }

    private ExtCore_ArrayList UndoList { get; set; }
    private Stack StackUndoRedo { get; set; }  = new Stack();

    private int IndexCurrentNumberUndo { get; set; }

    /*-----------------------------------------------------------------------------------------------*/

    public ExtDesk_PictureBoxScrollablePanel (ExtCore_Context context) : base (context)
    {
      UndoList = new ExtCore_ArrayList(context);
    }

    /*--------------------------------------------------------------------------*/
    public Image Image
    { get { return PictureBox.Image; } }
    /*--------------------------------------------------------------------------*/
    public void AddImage(Image Image)
    {
      PictureBox.ImageExt = Image;
    }
    /*--------------------------------------------------------------------------*/

    public void AddImageToUndoList(Image image)
    {
      Image imageNew     = image;
      PictureBox.Image   = null;
      PictureBox.ImageExt = imageNew;
      UndoList.Add(new ExtDesk_PictureBoxUndo(imageNew));
      if(UndoList.Count > 1 && ShowToolStrip)
      {
        ctlButtonUndo.Enabled = true;
        ctlButtonRedo.Enabled = true;
      }
      if(ShowToolStrip && UndoList.Count == 2)
        ctlButtonRedo.Enabled = false;
      IndexCurrentNumberUndo = UndoList.Count -1;
      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "undoIndex=" + IndexCurrentNumberUndo);
    }

    /*--------------------------------------------------------------------------*/
    public void ClearImage()
    {
      this.PictureBox.Image = null;
    }

    /*--------------------------------------------------------------------------*/
    public void OnClickRedo(Object sender, EventArgs eventargs)
    {
      if (Initializing == true)
        return;
      IndexCurrentNumberUndo++;
      if(IndexCurrentNumberUndo+1 >= UndoList.Count)
        IndexCurrentNumberUndo = UndoList.Count - 1;
      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " Redo-Index=" + IndexCurrentNumberUndo);
      if(IndexCurrentNumberUndo > UndoList.Count)
        IndexCurrentNumberUndo = UndoList.Count;
      ExtDesk_PictureBoxUndo undo = ((ExtDesk_PictureBoxUndo)UndoList[IndexCurrentNumberUndo]);
      PictureBox.ImageExt = undo.Image;
      if(IndexCurrentNumberUndo +1 == UndoList.Count)
      {
        ctlButtonRedo.Enabled = false;
        if (UndoList.Count > 0)
          ctlButtonUndo.Enabled = true;
        else ctlButtonUndo.Enabled = false;
      }
    }

    public void OnClickUndo(Object sender, EventArgs eventargs)
    {
      if (Initializing == true)
        return;
      IndexCurrentNumberUndo--;
      if(IndexCurrentNumberUndo <=0)
        IndexCurrentNumberUndo = 0;

      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " Undo-Index=" + IndexCurrentNumberUndo);
      ExtDesk_PictureBoxUndo undo = ((ExtDesk_PictureBoxUndo)UndoList[IndexCurrentNumberUndo]);
      PictureBox.ImageExt = undo.Image;
      if (IndexCurrentNumberUndo == 0)
      {
        ctlButtonUndo.Enabled = false;
        if (UndoList.Count > 0)
          ctlButtonRedo.Enabled = true;
        else ctlButtonRedo.Enabled = false;
      }
    }

    public void OnImageChanged(Object sender, EventArgs evArgs)
    {
      PictureBox.Modified = true;
      // Set the panel so that the center of the image displays at first instead of the upper left
      Panel.AutoScrollPosition = new Point((PictureBox.Width - Panel.Width)/2, (PictureBox.Height - Panel.Height)/2);
      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - AutoPosition");
    }

    /***********************************************************/

    private void OnPictureBoxPaint(object sender, PaintEventArgs painteventargs)
    {
      if (_Selecting)
      {
        System.Drawing.Pen pen = Pens.GreenYellow;
        painteventargs.Graphics.DrawRectangle(pen, _Selection);
      }
    }

    private void OnPictureBoxMouseDown(object sender, MouseEventArgs mouseeventargs)
    {
      if (mouseeventargs.Button != System.Windows.Forms.MouseButtons.Left)
        return;
      _Selecting = true;
      _Selection = new Rectangle(new Point(mouseeventargs.X, mouseeventargs.Y), new Size());
    }

    private void OnPictureBoxMouseMove(object sender, MouseEventArgs mouseeventargs)
    {
      if (_Selecting == true)
      {
        _Selection.Width = mouseeventargs.X - _Selection.X;
        _Selection.Height = mouseeventargs.Y - _Selection.Y;
        PictureBox.Refresh();
        if(ctlDragLabel != null)
          ctlDragLabel.Text = "Selection Width: " + _Selection.Width + "px Height:" + _Selection.Height + "px";
      }
    }

    private void OnPictureBoxMouseUp(object sender, MouseEventArgs mouseeventargs)
    {
      if (mouseeventargs.Button == System.Windows.Forms.MouseButtons.Left
       && _Selecting == true
       && _Selection.Size != new Size()
          )
      {
        _Selecting = false;
        return;
      }
      _Selecting = false;
      return;
    }

  ///////////////////////////////////////////////////////////////////////

  public void Prepare()
    {
      // create a panel within the control to
      // scroll inside of when an image is too big
      Panel = new ExtDesk_Panel(context);
      Panel.BackColor = Color.AntiqueWhite;
      Panel.AutoScroll = true;
      Panel.BorderStyle = BorderStyle.Fixed3D;
      Panel.Dock = DockStyle.Fill;
      Controls.Add(Panel);

      // the picture box to hold the image itself
      PictureBox = new ExtDesk_PictureBox(context);
      PictureBox.BackColor = Color.LightBlue;
      PictureBox.Location = new System.Drawing.Point(10, 10);
      PictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
      PictureBox.RegisterImageChanged(this.OnImageChanged);
      
      PictureBox.RegisterMouseDown(OnPictureBoxMouseDown);
      PictureBox.RegisterMouseUp(OnPictureBoxMouseUp);
      PictureBox.RegisterMouseMove(OnPictureBoxMouseMove);
      PictureBox.RegisterPaint(OnPictureBoxPaint);
    
      Panel.Controls.Add(PictureBox);

      if (this.ShowToolStrip)
        {
        ToolStrip = new ExtDesk_ToolStrip(context);
        ToolStrip.Dock = DockStyle.Top;
        ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
        ctlButtonUndo = ToolStrip.AddButton("Undo", "Undo last change", ExtDesk_Icon.undo_square16, OnClickUndo);
        ctlButtonRedo = ToolStrip.AddButton("Redo", "Redo last change", ExtDesk_Icon.redo_square16, OnClickRedo);
        ctlDragLabel  = ToolStrip.AddLabel("", null);
        ctlButtonUndo.Enabled = false;
        ctlButtonRedo.Enabled = false;
        Controls.Add(ToolStrip);
        }
    }
  }
    public class ExtDesk_PictureBoxUndo
    {
      public Image Image { get; set; }
      public ExtDesk_PictureBoxUndo(Image Image)
      {
        this.Image = Image;
      }
    }
}
