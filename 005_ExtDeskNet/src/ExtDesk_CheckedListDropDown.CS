using System;
using System.Windows.Forms;
using System.Drawing;

using ExtCore;

namespace ExtDeskNet
{ 
	// ==========================================================================================================
	public class ExtDesk_CheckedListDropDown : ExtDesk_UserControl
	{
	// ==========================================================================================================
	public ExtDesk_Label ctlLabel { get; set; }
	public ExtDesk_Compact_CheckedList CompactCheckedList { get; set; }
	public string Caption { get; set; } = "<caption>";
	public ExtDesk_Ctl_DropDownButton DropDownButton { get; set; }
    public ExtDesk_Delegate_GetCompactCheckedList EventHandler_GetCompactCheckedList { get; set; }
    public ExtDesk_Delegate_GetListBoxItems EventHandler_GetListBoxItems { get; set; }
    public EventHandler EventHandler_Refresh { get; set; }
	public ExtCore_ArrayList ListBoxItems { get; set; }
	public string TextWhenEmpty { get; set; } = "<ignore>";
	public ExtDesk_TextBox TextBox { get; set; }
    // ==========================================================================================================
	public ExtDesk_CheckedListDropDown (ExtCore_Context context) : base (context) 
	{
	}
    // ==========================================================================================================
    public void Hide (bool hide)
    {
        if (hide == true)  { Hide (); }
        else                    { Show (); }
    }
    // ==========================================================================================================
    public void Show (bool show)
    {
        if (show == true)  { Show (); }
        else                    { Hide (); }
    }
    // ==========================================================================================================
    public new void Hide ()
    {
    base.Hide ();
	if (ctlLabel != null) ctlLabel.Hide ();
    }
    // ==========================================================================================================
    public new void Show ()
    {
    base.Show ();
	if (ctlLabel != null) ctlLabel.Show ();
    }
    // ==========================================================================================================
	public void Checkpoint ()
	{
		if (this.CompactCheckedList != null) this.CompactCheckedList.CheckedListPanel.Checkpoint ();
	}
	// ==========================================================================================================
	public void Clear ()
	{
		if (CompactCheckedList != null)  // the Dispose code in root class is somehow calling the Clear function, anyway, check at the start.
		{
		this.CompactCheckedList.CheckedListPanel.UnCheckAll ();
		TextBox.Text = TextWhenEmpty;
		}
	}
	// ==========================================================================================================
	protected override void Dispose(bool disposing)
	{
        if (IsDisposed) 
		{
			return;
		}

		if (disposing)
		{
		if (this.CompactCheckedList != null) this.CompactCheckedList.Dispose ();
		this.EventHandler_GetListBoxItems = null;
		this.EventHandler_Refresh = null;
		}

		base.Dispose(disposing);
	}
    // ==========================================================================================================
	public string GetSql (string strColumnName)
	{
	if (this.CompactCheckedList == null) return ("");

	return (this.CompactCheckedList.GetSql (strColumnName));
	}
	// ==========================================================================================================
	public void OnClick_Refresh (object sender, EventArgs eventargs)
	{
		ExtCore_ArrayList ListboxItems;

		ListboxItems = this.EventHandler_GetListBoxItems (true);

		this.CompactCheckedList.CheckedListPanel.RefreshFromListBoxItemList (ListboxItems);
	}
    // ==========================================================================================================
    public void OnDropDown (object sender, EventArgs eventargs)
        {
		if (this.CompactCheckedList == null)
			{
            if (this.EventHandler_GetCompactCheckedList == null)
                {
                if (this.EventHandler_GetListBoxItems == null)  
                    { 
                    throw new ExtCore_Exception ("GetChoices delegate has not been registered.");
                    }

                this.ListBoxItems = this.EventHandler_GetListBoxItems (false);
                this.CompactCheckedList = new ExtDesk_Compact_CheckedList (this.context, this, this.ListBoxItems);
                this.CompactCheckedList.Text = this.Caption;
				this.CompactCheckedList.EventHandler_Refresh = new EventHandler (OnClick_Refresh);
                }
            else
                {
                this.CompactCheckedList = this.EventHandler_GetCompactCheckedList ();
                }

            this.CompactCheckedList.Prepare ();
			this.CompactCheckedList.Checkpoint ();
            }

            this.CompactCheckedList.CheckedListPanel.CheckpointSecondary ();
            this.CompactCheckedList.StartPosition = FormStartPosition.Manual;
            int iTotalChecked;
            ExtDesk_ListBoxItem ctlFirstItemChecked;
            Point pPointBelow;
			Rectangle screenSize;

			screenSize = Screen.PrimaryScreen.Bounds;
			pPointBelow = Cursor.Position;

            pPointBelow.X -= this.Width / 2;
            pPointBelow.Y += 8;

			if ((pPointBelow.X + this.CompactCheckedList.Width) > screenSize.Right)
				{
                pPointBelow.X = screenSize.Right - this.CompactCheckedList.Width - 10;
				}

			if ((pPointBelow.Y + this.CompactCheckedList.Height) > screenSize.Bottom)
				{
                pPointBelow.Y = (Cursor.Position.Y - this.CompactCheckedList.Height) - 30;  // with the -30 nudge, the form is just above the dropdown cursor.
				}

            this.CompactCheckedList.StartLocation = pPointBelow;
            

			CompactCheckedList. 
				LaunchAsModalDialog ();
			this.CompactCheckedList.DetachFromContainerForm ();

			iTotalChecked = CompactCheckedList.CheckedListPanel.CheckedItemCount;

			if (iTotalChecked == 0)
				{
				this.TextBox.Text = TextWhenEmpty;
				return;
				} 

			if (iTotalChecked == 1)
				{ 
				ctlFirstItemChecked = this.CompactCheckedList.CheckedListPanel.GetFirstItemChecked ();
				this.TextBox.Text = ctlFirstItemChecked.Text;
				return ;
				}

			TextBox.Text = "<multiple items selected>";
		
        }   // end of OnDropDown */

    // ==========================================================================================================
	protected override void OnEnabledChanged (EventArgs eventargs)
        {
        if (this.Enabled)
            {
            // colors when enabled
            this.BackColor = Color.White;
            TextBox.BackColor = Color.White;
            }
        else
            {
            // colors when disabled
            this.BackColor = this.Parent.BackColor;
            }
        }   // end of OnEnabledChanged */
    // ==========================================================================================================
	protected override void OnEnter(EventArgs eventargs)
        {
        if (ctlLabel != null) ctlLabel.UpdateFontOnEnter ();
        }   // end of OnEnter */

    // ==========================================================================================================
    protected override void OnLeave(EventArgs eventargs)
        {
        if (ctlLabel != null) ctlLabel.UpdateFontOnLeave ();
        }   // end of OnLeave */

    // ==========================================================================================================
	protected override void OnPaint(PaintEventArgs painteventargs)
        {
        // For a drop-down control, we want the line to be highlight blue always

        painteventargs.Graphics.DrawRectangle (new Pen (SystemColors.ActiveCaption), new Rectangle (0, 0, this.Width - 1, this.Height - 1));	
        }   // end of OnPaint */

    // ==========================================================================================================
    public void Prepare ()
        {
        this.BackColor = Color.White;
        this.Height = 20;

        DropDownButton = new ExtDesk_Ctl_DropDownButton (context);
        DropDownButton.Height = this.Height - 4;
        DropDownButton.Width = 16;
        DropDownButton.Location = new Point (this.Width - DropDownButton.Width - 2, 2);
		DropDownButton.AnchorRight ();

        TextBox = new ExtDesk_TextBox (context);
        TextBox.BorderStyle = BorderStyle.None;
        TextBox.BackColor = Color.White;
        TextBox.Width = this.Width - DropDownButton.Width - 7;
        TextBox.Top += 3;
        TextBox.Left += 3;
		TextBox.AnchorAllSides ();

        this.Controls.Add (TextBox);
        this.Controls.Add (DropDownButton);
    
        TextBox.Text = TextWhenEmpty;
        TextBox.ReadOnly = true;

        DropDownButton.RegisterClick (OnDropDown);

        return;
        }   // end of Prepare */

    // ==========================================================================================================
    public void RegisterGetCompactCheckedList (ExtDesk_Delegate_GetCompactCheckedList delegategetcompactcheckedlist)
        {
        this.EventHandler_GetCompactCheckedList = delegategetcompactcheckedlist;
        }   // end of RegisterGetCompactCheckedList */

    // ==========================================================================================================
	public void RegisterGetListBoxItems (ExtDesk_Delegate_GetListBoxItems delegategetlistboxitems)
        {
        this.EventHandler_GetListBoxItems +=	delegategetlistboxitems;
        }   // end of RegisterGetListBoxItems */

    // ==========================================================================================================
	public void Restore ()
	{
	if (this.CompactCheckedList != null) this.CompactCheckedList.CheckedListPanel.Restore ();
	TextBox.Text = TextWhenEmpty;
	}   // end of Restore */

    // ==========================================================================================================
	public void SetEmptyText (string strText)
		{
		TextWhenEmpty = strText;

		if (TextBox != null) TextBox.Text = strText;
		}   // end of SetEmptyText */

    // ==========================================================================================================
	}	// end of ExtDesk_CheckedListDropDown
}			// end of namespace ExtDeskNet
