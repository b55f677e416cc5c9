/*
 * Builds a group box that hosts an inner scrolling panel on the right and up to four 24x24 icons
 * stacked in a left margin. The constructors size the box, store the first bitmap, call
 * PreparePanel and then attach a developer-only context menu. PreparePanel places the inner panel
 * and reserves a 50-pixel left strip whenever a bitmap is given. Callers lay out child controls on
 * the inner panel with OpenLayout and CloseLayout, while the icon code uses the group box's own
 * base layout. Optional toolstrip support adds a bottom-left "Clear data." button that restores
 * the inner panel.
 */
#region Using Directives

using ExtCore;

using ExtDeskNet;

#endregion

namespace ExtDeskNet;

public class ExtDesk_GroupPanel : ExtDesk_GroupBox
{
		// ------- fields ------

		public ExtDesk_ToolStripMenuItem menuitemProperties;

    /// <summary>
    /// First icon; when it is non-null at construction, the inner panel is narrowed and the icon is
    /// placed at y=20.
    /// </summary>
    public System.Drawing.Bitmap bitmap
    {get; set;} = null;

    public System.Drawing.Bitmap bitmap2
    {get; set;} = null;

    public System.Drawing.Bitmap bitmap3
    {get; set;} = null;

    public System.Drawing.Bitmap bitmap4
    {get; set;} = null;

    public bool IncludeToolstrip
    {get; set;} = false;

    public ExtDesk_Layout layout
    {get; set;}

    public ExtDesk_Panel panel
    {get; set;}

    public ExtDesk_PictureBox picturebox
    {get; set;}

    public ExtDesk_PictureBox picturebox2
    {get; set;}

    public ExtDesk_PictureBox picturebox3
    {get; set;}

    public ExtDesk_PictureBox picturebox4
    {get; set;}

    public object Tag
    {get; set;} = null;

    public ExtDesk_ToolStrip toolstrip
    {get; set;}

    public ExtDesk_ToolStripPanel toolstrippanel
    {get; set;}

    /// <summary>
    /// Width and Height are left at the base defaults, so the inner panel is sized from those
    /// defaults.
    /// </summary>
    public ExtDesk_GroupPanel(ExtCore_Context context, System.Drawing.Bitmap bitmap)
    :base(context)
    {
        this.bitmap = bitmap;

        PreparePanel();
        SetupContextMenu();
    }

    public ExtDesk_GroupPanel(ExtCore_Context context, int intWidth, int intHeight, System.Drawing.Bitmap bitmap)
    :base(context)
    {
        this.Width = intWidth;
        this.Height = intHeight;

        this.bitmap = bitmap;

        PreparePanel();
        SetupContextMenu();
    }

    /// <summary>
    /// Ends the inner-panel layout session by clearing its Initializing flag; OpenLayout must be
    /// called first.
    /// </summary>
    public void CloseLayout()
    {
        if (layout == null)
        {
            ExtDesk_Util.DisplayError("Attempt to close layout manager, but it had never been open");
        }
        layout.Initializing = false;
    }

    /// <summary>
    /// Returns an empty strip unless developer mode is on, in which case it adds the properties and
    /// dump entries.
    /// </summary>
    public override ExtDesk_ContextMenuStrip CreateContextMenuStrip()
    {
        ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);

        if (context.global.Developer)
        { 
            menuitemProperties = contextmenustrip.CreateMenuItem(ExtDesk_Icon.properties16, "[Internal] GroupPanel Properties...", null, OnControlProperties);
            contextmenustrip.CreateDivider();
            contextmenustrip.CreateMenuItem("[Internal] Dump", null, OnClickDump);
        }
        return contextmenustrip;
    }

    /// <summary>
    /// Returns at once if already disposed; the LoadBeforePaint handler is detached only during
    /// managed disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (IsDisposed == true)
        {
            return;
        }
        if ((disposing == true) && (HandlerActivated_LoadBeforePaint == true))
        {            
            EventHandler_LoadBeforePaint = null;
            HandlerActivated_LoadBeforePaint = false;
        }         
        base.Dispose(disposing);        
    }

    public void OnClickClear(object sender, System.EventArgs evArgs)
    {
        panel.Restore();
    }

    /// <summary>
    /// The cast requires the top-level control to be an ExtDesk_Form; the grid edits this control
    /// and is freed after the modal dialog closes.
    /// </summary>
    public void OnControlProperties(object sender, System.EventArgs eventargs)
    {
        ExtDesk_Compact_PropertyGrid f = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form) TopLevelControl, this);
        f.LaunchAsModalDialog();
        f.FreeResources();
    }

    /// <summary>
    /// Starts a new layout that places controls on the inner panel, replacing any earlier layout
    /// held in the field.
    /// </summary>
    public ExtDesk_Layout OpenLayout()
    {
        layout = new ExtDesk_Layout(context, panel);
        return layout;  
    }

    /// <summary>
    /// Inner panel geometry: top 12 and height Height-20, leaving 8 pixels below. With a bitmap and
    /// Width 400, the panel is 345 wide at x=50. Without one, it is 390 wide at x=5.
    /// </summary>
    public void PreparePanel()
    {
        panel = new ExtDesk_Panel(context);
        panel.Height = Height - 20;
        panel.Top = 12;

        if (bitmap == null)
        {
            panel.Width = Width - 10;
            panel.Left = 5;
        }
        else
        {
          panel.Width = Width - 55;
          panel.Left = 50;
        }

        panel.FixedSize = true;
        panel.AnchorAllSides();
        panel.AutoScroll = true;
        Controls.Add(panel);

        if (bitmap != null)
        {
            // Uses the group box's base layout so the icon goes in the left strip rather than
            // inside the inner panel.
            var layout = base.OpenLayout();
            layout.x += 5;
            layout.OpenColumn();
            layout.y = 20;

            picturebox = layout.CreatePictureBox(24,24);
            picturebox.ImageExt = bitmap;

            base.CloseLayout();
        }

        if (IncludeToolstrip == true)
        {
            SetToolStrip();
        }
    }

    /// <summary>
    /// Does nothing when the same bitmap is passed again; the picture box is created on first use
    /// and then reused.
    /// </summary>
    public void SetBitmap(System.Drawing.Bitmap bitmap)
    {
        if (this.bitmap != bitmap)
        {
            this.bitmap = bitmap;

            if (picturebox == null)
            {
                layout = base.OpenLayout();
                layout.x += 5;
                layout.OpenColumn();
                layout.y = 20;

                picturebox = layout.CreatePictureBox(24,24);
                base.CloseLayout();

            }
            picturebox.ImageExt = bitmap;
        }
    }

    /// <summary>
    /// Slots are 29 pixels apart (24-pixel icon plus a 5-pixel gap), so the second icon sits at
    /// y=49, the third at 78 and the fourth at 107.
    /// </summary>
    public void SetBitmap2(System.Drawing.Bitmap bitmap)
    {
        if (bitmap2 != bitmap)
            {
            bitmap2 = bitmap;

            if (picturebox2 == null)
            {
                layout = base.OpenLayout();
                layout.x += 5;
                layout.OpenColumn();
                layout.y = 49;

                picturebox2 = layout.CreatePictureBox(24,24);
                base.CloseLayout();
            }
            picturebox2.ImageExt = bitmap;
            }
    }

    public void SetBitmap3(System.Drawing.Bitmap bitmap)
    {
        if (bitmap3 != bitmap)
        {
            bitmap3 = bitmap;
    
            if (picturebox3 == null)
            {
                layout = base.OpenLayout();
                layout.x += 5;
                layout.OpenColumn();
                layout.y = 78;
    
                picturebox3 = layout.CreatePictureBox(24,24);
                base.CloseLayout();
            }
            picturebox3.ImageExt = bitmap;
        }
    }

    public void SetBitmap4(System.Drawing.Bitmap bitmap)
    {
        if (bitmap4 != bitmap)
        {
            bitmap4 = bitmap;
    
            if (picturebox4 == null)
            {
                layout = base.OpenLayout();
                layout.x += 5;
                layout.OpenColumn();
                layout.y = 107;
    
                picturebox4 = layout.CreatePictureBox(24,24);
                base.CloseLayout();
            }
            picturebox4.ImageExt = bitmap;
        }
    }

    /// <summary>
    /// Can run only once per instance; a second call throws because the toolstrip panel already
    /// exists.
    /// </summary>
    public void SetToolStrip()
    {
        if (toolstrippanel != null)
        {
            throw new ExtCore_Exception(null);
        }

        toolstrippanel = new ExtDesk_ToolStripPanel(context);
        Controls.Add(toolstrippanel);

        toolstrippanel.Left = 3;
        // Pins the 40-pixel-wide strip 3 pixels from the bottom-left corner and keeps it anchored
        // there on resize.
        toolstrippanel.Top = this.Height - toolstrippanel.Height - 3;
        toolstrippanel.Width = 40;

        toolstrippanel.AnchorBottomLeft();

        toolstrip = new ExtDesk_ToolStrip(context);
        toolstrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        toolstrippanel.Controls.Add(toolstrip);
  
        toolstrip.AddButton(null, "Clear data.", ExtDesk_Icon.cleanup16, OnClickClear);        
    }

    /// <summary>
    /// Outside developer mode no context menu is attached.
    /// </summary>
    public void SetupContextMenu()
    {
        if (context.global.Developer == false) 
        {
            return;
        }

        this.SetContextMenuStrip(CreateContextMenuStrip());
        return;
    }
}
