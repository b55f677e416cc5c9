using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using ExtCore;

namespace ExtDeskNet
{
public class ExtDesk_TextBox : TextBox
{

// CONSTRUCTORS ...

public ExtDesk_TextBox()
{
}

public ExtDesk_TextBox(ExtCore_Context context) : this(context, null)
{
}

public ExtDesk_TextBox(ExtCore_Context context, ExtCore_DescObj Dobj)
{
CompleteInitialization(context, Dobj);
}

// PROPERTIES ...

public ExtCore_Context context
	{
	get;
	set;
	}

public string Checkpoint_Text {
	get;
	set;
	} = "";

public Button buttonPriorAccept
	{
	get;
	set;
	}

public ExtDesk_ComboBox comboboxOverlay
	{
	get;
	set;
	}

public ExtDesk_Label ctlLabel
  {
  get;
  set;
  }

public bool DebugOpt
  {
  get;
  set;
  }

public ExtCore_DescObj dobj
  {
  get;
  set;
  }

public EventHandler EventHandler_Activity 
	{
	get;
	set;
	}

public EventHandler EventHandler_KeyPressDownArrow
	{
	get;
	set;
	}

public EventHandler EventHandler_KeyPressEnter
	{
	get;
	set;
	}

public EventHandler EventHandler_KeyPressTab
	{
	get;
	set;
	}

public EventHandler EventHandler_KeyPressUpArrow
	{
	get;
	set;
	}

public EventHandler EventHandler_Paste 
	{
	get;
	set;
	}

public CancelEventHandler EventHandler_Validating 
	{
	get;
	set;
	}

public ExtDesk_Control_Extension Extension
	{
	get
		{
		return ((ExtDesk_Control_Extension)base.Tag);
		}
	}

public string QuotedText 
	{
	get
		{
		return "\"" + Text + "\"";
		}
	}

private bool HandlerActive_Validating
	{
	get;
	set;
	}

public new Object Tag
	{
	get
		{
		return Extension.Tag;
		}
	set
		{
		Extension.Tag = value;
		}
	}

public bool SkipEventProcessing
	{
	get
		{
		return Extension.SkipEventProcessing;
		}
	set
		{
		Extension.SkipEventProcessing = value;
		}
	}

public ExtDesk_ContextMenuStrip ContextMenuStrip_FileList
	{
	get
		{
		return ((ExtDesk_ContextMenuStrip)ContextMenuStrip);
		}
	}

public ExtDesk_ToolStripMenuItem menuitemActivityStrip
	{
	get;
	set;
	}

public ExtDesk_ToolStripMenuItem menuitemCopyStrip
	{
	get;
	set;
	}

public ExtDesk_ToolStripMenuItem menuitemCutStrip
	{
	get;
	set;
	}

public ExtDesk_ToolStripMenuItem menuitemDeleteStrip
	{
	get;
	set;
	}

public ExtDesk_ToolStripMenuItem menuitemHelpStrip
	{
	get;
	set;
	}

public ExtDesk_ToolStripMenuItem menuitemPasteStrip
	{
	get;
	set;
	}

public ExtDesk_ToolStripMenuItem menuitemSelectAllStrip
	{
	get;
	set;
	}

public ExtDesk_ToolStripMenuItem menuitemUndoStrip
	{
	get;
	set;
	}

public bool PerformLockProcessing {
	get;
	set;
	} = true;

public bool ProcessingLeave 
	{
	get;
	set;
	}

public bool ReadOnlyDisplayForComboBox 
	{
	get;
	set;
	}

public bool ReadOnlySettingBeforeDisableEdit
	{
	get;
	set;
	}

public ExtCore_Delegate_StringUpdate ReplaceDelegate {
	get;
	set;
	}

public string UndoText 
	{
	get;
	set;
	}

// SUPPORT/HELPER ...

public void Hide(bool hide)
	{
	if (hide)
		{
		Hide();
		}
	else
		{
		Show();
		}
	}

public void Show(bool show)
	{
	if (show)
		{
		Show();
		}
	else
		{
		Hide();
		}
	}

public new void Hide()
	{
	base.Hide();
	if (ctlLabel != null)
		{
		ctlLabel.Hide();
		}
	}

public new void Show()
	{
	base.Show();
	if (ctlLabel != null)
		{
		ctlLabel.Show();
		}
	}

public void ActionActivity(object sender, EventArgs eventargs)
	{
	if (PasswordChar == '*')
		{
		return;
		}

	try 
		{
		EventHandler_Activity(this, eventargs);
		} 
	catch (Exception e)
		{
		if (context.@global.ShutdownRequested_UnableToReconnect)
			{
			throw;
			}
		ExtCore_Util.ProcessException_Core(context, e);
		}
	}

public void ActionCopy()
	{
	if (PasswordChar == '*')
		{
		return;
		}

	if (SelectionLength == 0)
		{
		Clipboard.SetDataObject(Text);
		} 
	else
		{
		Clipboard.SetDataObject(Text.Substring(SelectionStart, SelectionLength));
		}
	}

public void ActionCut()
	{
	if (ReadOnly)
		{
		return;
		}

	if (PasswordChar == '*')
		{
		return;
		}

	ActionCopy();
	ActionDelete();
	}

public void ActionDelete()
	{
	if (ReadOnly)
		{
		return;
		}

	if (PasswordChar == '*')
		{
		return;
		}

	if (SelectionLength != 0)
		{
		Text = Text.Remove(SelectionStart, SelectionLength);
		} 
	else
		{
		Text = "";
		}
	Modified = true;
	}

public void ActionUndo()
	{
	if (PasswordChar == '*')
		{
		return;
		}

	if (UndoText == null)
		{
		Text = "";
		}
	else
		{
		Text = UndoText;
		}
	}

public void Assign(string strText)
	{
	Text = strText;
	Modified = true;

	if (comboboxOverlay != null)
		{
		comboboxOverlay.SetIndex_Code(strText);
		if (comboboxOverlay.SelectedIndex == -1)
			{
			DeleteComboBoxOverlay();
			}
		}
	}

public void Assign_Truncate(string strSource)
	{
	if (strSource.Length > MaxLength)
		{
		strSource = strSource.Substring(0, MaxLength);
		}
	Assign(strSource);
	}

public void Assign_Truncate_Old(string strSource)
	{
	if (strSource.Length > MaxLength)
		{
		Text = strSource.Substring(0, MaxLength);
		}
	else
		{
		Text = strSource;
		}
	}

public void AssignIfDifferent(string strText)
	{
	if (Text != strText)
		{
		Text = strText;
		Modified = true;
		}
	}

public void AssignIfDifferent(string strText, ref bool flgUpdated)
	{
	if (Text != strText)
		{
		Text = strText;
		Modified = true;
		flgUpdated = true;
		}
	}

public void AssignIfDifferentWithoutFiringEvents(string strText)
	{
	if (Text != strText)
		{
		AssignWithoutFiringEvents(strText);
		}
	}

public void AssignWithoutFiringEvents(string strText)
	{
	Extension.SkipEventProcessing = true;

	Text = strText;
	Modified = true;

	if (comboboxOverlay != null)
		{
		comboboxOverlay.SetIndex_Code(strText);
		if (comboboxOverlay.SelectedIndex == -1)
			{
			DeleteComboBoxOverlay();
			}
		}

	Extension.SkipEventProcessing = false;
	}

public void AssignWithoutSettingModifiedFlag(string strText)
	{
	Extension.SkipEventProcessing = true;

	Text = strText;
	Modified = false;

	Extension.SkipEventProcessing = false;
	}

public ExtDesk_ComboBox BeginComboBoxOverlaySetup()
	{
	if (comboboxOverlay != null)
		{
		DeleteComboBoxOverlay();
		}

	comboboxOverlay = new ExtDesk_ComboBox(context);

	comboboxOverlay.Size = Size;
	comboboxOverlay.Location = Location;
	comboboxOverlay.DropDownStyle = ComboBoxStyle.DropDownList;

	comboboxOverlay.TabIndex = TabIndex;

	Parent.Controls.Add(comboboxOverlay);
	Visible = false;

	return comboboxOverlay;
	}

public void Checkpoint()
	{
	Checkpoint_Text = Text;
	}

public static void Clear_Static(ExtDesk_TextBox textbox)
	{
	if (textbox != null)
		{
		textbox.Text = "";
		}
	}

public virtual void CompleteInitialization(ExtCore_Context context, ExtCore_DescObj Dobj)
	{
	this.context = context;

	base.Tag = new ExtDesk_Control_Extension(context, this);
	this.dobj = Dobj;
	SetupContextMenu();

	SetFontRegular();
	}

public virtual ExtDesk_ContextMenuStrip CreateContextMenuStrip()
	{
	ExtDesk_ContextMenuStrip eContextMenuStrip = new ExtDesk_ContextMenuStrip(context);

	menuitemUndoStrip = eContextMenuStrip.CreateMenuItem("&Undo", null, OnContextUndo);
	menuitemUndoStrip.Image = ExtDesk_Icon.undo_square16;
	eContextMenuStrip.CreateDivider();

	menuitemCutStrip = eContextMenuStrip.CreateMenuItem("Cu&t", null, OnContextCut);
	menuitemCutStrip.Image = ExtDesk_Icon.cut_clipboard16;

	menuitemCopyStrip = eContextMenuStrip.CreateMenuItem("&Copy", null, OnContextCopy);
	menuitemCopyStrip.Image = ExtDesk_Icon.copy_clipboard16;

	menuitemPasteStrip = eContextMenuStrip.CreateMenuItem("&Paste", null, OnContextPaste);
	menuitemPasteStrip.Image = ExtDesk_Icon.paste_clipboard16;

	menuitemDeleteStrip = eContextMenuStrip.CreateMenuItem("&Delete", null, OnContextDelete);
	menuitemDeleteStrip.Image = ExtDesk_Icon.delete_x16;

	eContextMenuStrip.CreateDivider();

	menuitemSelectAllStrip = eContextMenuStrip.CreateMenuItem("Select &All", null, OnContextSelectAll);
	menuitemSelectAllStrip.Image = ExtDesk_Icon.select_all_16;

	if (EventHandler_Activity != null)
		{
		eContextMenuStrip.CreateDivider();

		menuitemActivityStrip = eContextMenuStrip.CreateMenuItem("Activity...", null, ActionActivity);
		}

	// Adjust availability

	if (PasswordChar == '*')
		{
		menuitemUndoStrip.Enabled = false;
		menuitemCutStrip.Enabled = false;
		menuitemCopyStrip.Enabled = false;
		menuitemPasteStrip.Enabled = false;
		menuitemDeleteStrip.Enabled = false;
		menuitemSelectAllStrip.Enabled = false;
		menuitemSelectAllStrip.Enabled = false;

		if (menuitemActivityStrip != null)
			{
			menuitemActivityStrip.Enabled = false;
			}
		}

	// Debug Options
	
	if (context.@global.Developer)
		{
		eContextMenuStrip.CreateDivider();
	
		Extension.menuitemProperties = eContextMenuStrip.CreateMenuItem(ExtDesk_Icon.properties16, "[Internal] TextBox Properties...", null, OnControlProperties);
		menuitemHelpStrip = eContextMenuStrip.CreateMenuItem(ExtDesk_Icon.help16, "[Internal] Help...", null, OnClickHelp);
		}

	return eContextMenuStrip;
	}

public void DeleteComboBoxOverlay()
	{
	if (comboboxOverlay == null)
		{
		throw new ExtCore_Exception("combobox overlay does not exist");
		}

	comboboxOverlay.Parent = null;
	comboboxOverlay.Dispose();
	comboboxOverlay = null;
	Visible = true;
	}

public void DeleteComboBoxOverlayIfPresent()
	{
	if (comboboxOverlay != null)
		{
		DeleteComboBoxOverlay();
		}
	}

public void Disable()
	{
	Enabled = false;
	if (ctlLabel != null)
		{
		ctlLabel.Enabled = false;
		}
	}

protected override void Dispose(bool disposing)
	{
	if (IsDisposed)
		{
		return;
		}

	if (disposing)
		{
		Extension.Deregister();

		EventHandler_Activity = null;
		EventHandler_KeyPressEnter = null;
		EventHandler_KeyPressTab = null;
		EventHandler_KeyPressDownArrow = null;
		EventHandler_KeyPressUpArrow = null;
		EventHandler_Paste = null;

		if (HandlerActive_Validating)
			{
			EventHandler_Validating = null;
			Validating -= WrapOnValidating;
			HandlerActive_Validating = false;
			}

		ReplaceDelegate = null; // CORE 11/4/14
		}

	base.Dispose(disposing);
	}

public static void Duplicate(ExtDesk_TextBox textboxDest, ExtDesk_TextBox textboxSource)
	{
	if (textboxSource == null)
		{
		return;
		}

	textboxDest.ModifyText(textboxSource.Text);
	}

public void EnableAsReadOnly()
	{
	Enabled = true;
	if (ctlLabel != null)
		{
		ctlLabel.Enabled = true;
		}
	ReadOnly = true;
	}

public void EnableAsUpdatable()
	{
	Enabled = true;
	if (ctlLabel != null)
		{
		ctlLabel.Enabled = true;
		}
	ReadOnly = false;
	}

public void EndComboBoxOverlaySetup()
	{
	if (comboboxOverlay == null)
		{
		throw new ExtCore_Exception();
		}

	comboboxOverlay.SetIndex_Code(Text);
	if (comboboxOverlay.SelectedIndex == -1)
		{
		DeleteComboBoxOverlay();
		}
	else
		{	
		if (ReadOnly)
			{
			comboboxOverlay.ReadOnly = true;
			}
		comboboxOverlay.RegisterSelectedIndexChanged(OnSelectedIndexChanged_OverlayCombobox);
		}
	}

public virtual string GetSql(string strColumnName)
	{
	return GetSql(strColumnName, false);
	}

public string GetSql(string strColumnName, bool flgNumeric)
	{
	return ExtCore_SqlParse.GetSql(context, strColumnName, Text, flgNumeric);
	}

public string GetSql(string strColumnName, bool flgNumeric, bool flgGeneric)
	{
	return ExtCore_SqlParse.GetSql(context, strColumnName, Text, flgNumeric, flgGeneric);
	}

public virtual string GetSql(ExtCore_DescObj Dobj)
	{
	if (Dobj is ExtCore_DescInteger)
		{
		return GetSql(Dobj.SqlColName, true);
		}

	if (Dobj is ExtCore_DescLong)
		{
		return GetSql(Dobj.SqlColName, true);
		}

	if (Dobj is ExtCore_DescDecimal)
		{
		return GetSql(Dobj.SqlColName, true);
		}

	return GetSql(Dobj.SqlColName, false);
	}

public virtual string GetSql()
	{
	if (dobj == null)
		{
		throw new ExtCore_Exception();
		}

	return GetSql(dobj);
	}

public ExtDesk_Form GetTopLevelForm()
	{
	return ExtDesk_Control.GetTopLevelForm(this);
	}

public ExtDesk_Panel_Form GetTopLevelPanel()
	{
	return ExtDesk_Control.GetTopLevelPanel(this);
	}

public string GetUndoText()
	{
	string result;

	if (UndoText == null)
		{
		result = "";
		}
	else
		{
		result = UndoText;
		}

	return result;
	}

public void HandlePhone(object sender, EventArgs eventargs)
	{
	}

public void HideControl()
	{
	if (ctlLabel != null)
		{
		ctlLabel.Visible = false;
		}

	Visible = false;
	}

public virtual bool IsDataPresent()
	{
	if (Text != "")
		{
		return true;
		}

	return false;
	}

public void ModifyText(string strText) // CORE 10/28/14
	{
	Text = strText;
	Modified = true;
	}

public void ModifyTextIfDifferent(string strText)
	{
	if (strText != Text)
		{
		Text = strText;
		Modified = true;
		}
	}

public void OnClickHelp(object sender, EventArgs evArgs)
	{
	ExtDesk_HelpInfo eInfo = ExtDesk_HelpInfo.GetInstance(context, this);
	ExtDesk_WebBrowserPanel.LaunchHelpWindow(context, this.TopLevelControl, eInfo);
	}

public void OnContextCopy(object sender, EventArgs eventargs)
	{
	try
		{
		ActionCopy();
		} 
	catch (Exception e)
		{
		if (context.@global.ShutdownRequested_UnableToReconnect)
			{
			throw;
			}
		ExtCore_Util.ProcessException_Core(context, e);
		}
	}

public void OnContextCut(object sender, EventArgs eventargs)
	{
	try
		{
		try
			{
			PerformLockProcessing = false;
			ActionCut();
			}
		finally
			{
			PerformLockProcessing = true;
			}
		} 
	catch (Exception e)
		{
		if (context.@global.ShutdownRequested_UnableToReconnect)
			{
			throw;
			}
		ExtCore_Util.ProcessException_Core(context, e);
		}
	}

public void OnContextDelete(object sender, EventArgs eventargs)
	{
	try
		{
		try
			{
			PerformLockProcessing = false;
			ActionDelete();
			}
		finally
			{
			PerformLockProcessing = true;
			}
		} 
	catch (Exception e)
		{
		if (context.@global.ShutdownRequested_UnableToReconnect)
			{
			throw;
			}
		ExtCore_Util.ProcessException_Core(context, e);
		}
	}

public void OnContextPaste(object sender, EventArgs eventargs)
	{
	if (PasswordChar == '*')
		{
		return;
		}

	try
		{
		try
			{
			PerformLockProcessing = false;
			Paste();

			if (EventHandler_Paste != null)
				{
				EventHandler_Paste(sender, eventargs);
				}
			}
		finally
			{
			PerformLockProcessing = true;
			}
		}
	catch (Exception e)
		{
		if (context.@global.ShutdownRequested_UnableToReconnect)
			{
			throw;
			}
		ExtCore_Util.ProcessException_Core(context, e);
		}
	}

public void OnContextSelectAll(object sender, EventArgs eventargs)
	{
	if (PasswordChar == '*')
		{
		return;
		}

	try
		{

		SelectAll();
		}
	catch (Exception e)
		{
		if (context.@global.ShutdownRequested_UnableToReconnect)
			{
			throw;
			}
		ExtCore_Util.ProcessException_Core(context, e);
		}
	}

public void OnContextUndo(object sender, EventArgs eventargs)
	{
	if (ReadOnly)
		{
		return;
		}

	ActionUndo();
	}

public void OnControlProperties(object sender, EventArgs eventargs)
	{
	ExtDesk_Compact_PropertyGrid eCompact = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form) TopLevelControl, this);
	eCompact.LaunchAsModalDialog();
	eCompact.FreeResources();
	}

protected override void OnEnter(EventArgs eventargs)
	{
	base.OnEnter(eventargs);

	if (ctlLabel != null)
		{
		ctlLabel.UpdateFontOnEnter(); // CORE 12/15/23
		}
	}

public void OnKeyPress_NumericOnly(object sender, KeyPressEventArgs keypresseventargs)
	{
	if (keypresseventargs.KeyChar >= '0' && keypresseventargs.KeyChar <= '9')
		{
		keypresseventargs.Handled = false;
		return;
		}

	if (keypresseventargs.KeyChar == 8)
		{
		keypresseventargs.Handled = false;
		return;
		}

	keypresseventargs.Handled = true;
	}

protected override void OnLeave(EventArgs eventargs)
	{
	base.OnLeave(eventargs);

	if (ctlLabel != null)
		{
		ctlLabel.UpdateFontOnLeave(); // CORE 12/15/23
		}
	}

public void OnOpening_FileListContextMenu(object sender, CancelEventArgs canceleventargs)
	{
	ExtDesk_ContextMenuStrip FileList = (ExtDesk_ContextMenuStrip)sender;

	// Availability -- Disable All, Enable As Appropriate Below

	menuitemUndoStrip.Enabled = false;
	menuitemCutStrip.Enabled = false;
	menuitemCopyStrip.Enabled = true;
	menuitemPasteStrip.Enabled = false;
	menuitemDeleteStrip.Enabled = false;
	menuitemSelectAllStrip.Enabled = true;

	if (EventHandler_Activity != null)
		{
		menuitemActivityStrip.Enabled = true;
		}

	// Availability -- Enable As Appropriate

	if (ReadOnly)
		{
		return;
		}

	if (Text != UndoText)
		{
		menuitemUndoStrip.Enabled = true;
		}

	if (Text != "")
		{
		menuitemCutStrip.Enabled = true;
		menuitemDeleteStrip.Enabled = true;
		}

	if (Clipboard.GetDataObject().GetData(DataFormats.Text) != null)
		{ 
		menuitemPasteStrip.Enabled = true;
		}

	// Focus on invoking control

	((ExtDesk_TextBox)FileList.SourceControl).Focus();
	}

public void OnSelectedIndexChanged_OverlayCombobox(object sender, EventArgs evArgs)
	{
	if (comboboxOverlay.SelectedIndex == -1)
		{
		return;
		}

	string strCode = comboboxOverlay.GetCode();

	Assign(strCode);
	}

public void OnTextChanged_Layout(object sender, EventArgs evArgs)
	{
	ExtDesk_Panel_Form eForm = GetTopLevelPanel();
	if (eForm == null)
		{
		ExtDesk_Form fForm = GetTopLevelForm();
		if (fForm == null)
			{
			return;
			}

		if (fForm.Initializing)
			{
			return;
			}

		fForm.ControlsUpdated = true;

		if (dobj != null)
			{
			fForm.BoundControlsUpdated = true;
			fForm.BoundControlTextChanged();
			}
		}
	else
		{
		if (eForm.Initializing)
			{
			return;
			}

		eForm.ControlsUpdated = true;

		if (dobj != null)
			{
			eForm.BoundControlsUpdated = true;
			eForm.BoundControlTextChanged();
			}
		}
	}

public void OnTxtChanged_FirstCharUpper(object sender, EventArgs eventargs)
	{
	if (Text.Length != 1)
		{
		return;
		}

	char chFirstChar = Text[0];

	if (chFirstChar >= 'a' && chFirstChar <= 'z')
		{
		Text = Text.ToUpper();
		Modified = true;
		SelectionStart = 1;
		}
	}

public void OnTxtChanged_FirstCharUpperMultiple(object sender, EventArgs eventargs)
	{
	if (Text.Length == 0)
		{
		return;
		}

	if (Text.Length == 1)
		{
		OnTxtChanged_FirstCharUpper(sender, eventargs);
		return;
		}

// Must be 2 or more characters

	if (SelectionStart != Text.Length)
		{
		return;
		}

	if (Text[(Text.Length-2)] != ' ')
		{
		return;
		}

	char chFirstChar = Text[(Text.Length-1)];

	if (chFirstChar >= 'a' && chFirstChar <= 'z')
		{
		string strLeftoverText = Text;
		Text = strLeftoverText.Substring(0, (strLeftoverText.Length-1));
		string strNewChar = strLeftoverText.Substring((strLeftoverText.Length-1), 1);
		Text = Text + strNewChar.ToUpper();

		Modified = true;
		SelectionStart = Text.Length;
		}
	}

public void PrepareFirstCharUpper()
	{
	this.RegisterTextChanged(OnTxtChanged_FirstCharUpperMultiple);
	}

protected override bool ProcessCmdKey(ref Message messageParm, Keys keys)
	{

	if ((keys == Keys.Enter) && (EventHandler_KeyPressEnter != null))
		{
		EventHandler_KeyPressEnter(this, new EventArgs());
		return true;
		}

	if ((keys == Keys.Tab) && (EventHandler_KeyPressTab != null))
		{
		EventHandler_KeyPressTab(this, new EventArgs());
		return true;
		}

	if ((keys == Keys.Down) && (EventHandler_KeyPressDownArrow != null))
		{
		EventHandler_KeyPressDownArrow(this, new EventArgs());
		return true;
		}

	if ((keys == Keys.Up) && (EventHandler_KeyPressUpArrow != null))
		{
		EventHandler_KeyPressUpArrow(this, new EventArgs());
		return true;
		}

	return base.ProcessCmdKey(ref messageParm, keys);
	}

public void Rebind(ExtCore_DescObj descobj)
	{
	if (dobj != null)
		{
		dobj.BindDisplay = false;
		}

	dobj = descobj;
	descobj.Bind();
	}

public void RegisterKeyPressDownArrow(EventHandler eventhandler)
	{
	EventHandler_KeyPressDownArrow += eventhandler;
	}

public void RegisterKeyPressTab(EventHandler eventhandler)
	{
	EventHandler_KeyPressTab += eventhandler;
	}

public void RegisterKeyPressUpArrow(EventHandler eventhandler)
	{
	EventHandler_KeyPressUpArrow += eventhandler;
	}

public void RegisterPaste(EventHandler eventhandler)
	{
	if (EventHandler_Paste != null)
		{
		throw new ExtCore_Exception();
		}

	EventHandler_Paste += eventhandler;
	}

public void RegisterSelectedIndexChanged_OverlayCombobox()
	{
	comboboxOverlay.RegisterSelectedIndexChanged(OnSelectedIndexChanged_OverlayCombobox);
	}

public void RegisterValidating(CancelEventHandler canceleventhandler)
	{
	EventHandler_Validating += canceleventhandler;
	if (!HandlerActive_Validating)
		{
		Validating += WrapOnValidating;
		HandlerActive_Validating = true;
		}
	}

public void Reset()
	{
	Modified = false;
	Checkpoint();
	}

public void Restore()
	{
	if (Text != Checkpoint_Text)
		{
		Text = Checkpoint_Text;
		}
	}

public void SaveUndoText()
	{
	UndoText = Text;
	}

public void SetFontBold()
	{
	Font = ExtDesk_Font.SegoeUI_8pt_Bold;
	}

public void SetFontBold10()
	{
	Font = ExtDesk_Font.SegoeUI_10pt_Bold;
	}

public void SetFontBold12()
	{
	Font = ExtDesk_Font.SegoeUI_12pt_Bold;
	}

public void SetFontRegular()
	{
	Font = ExtDesk_Font.SegoeUI_8pt_Regular;
	}

public void SetLabel(string strLabel)
	{
	if (ctlLabel == null)
		{
		throw new ExtCore_Exception();
		}

	ctlLabel.Text = strLabel;
	}

public void SetPosition_Vertical(int intTop)
	{
	Top = intTop;
	if (ctlLabel != null)
		{
		ctlLabel.Top = intTop;
		}
	}

public void SetReadOnly(bool flgReadOnly)
	{
	ReadOnly = flgReadOnly;
	if (comboboxOverlay != null)
		{
		comboboxOverlay.ReadOnly = flgReadOnly;
		}
	}

public void SetTextFromDate(DateTime datetime)
	{
	if (datetime == new DateTime(1900, 1, 1) || datetime == new DateTime(2099, 12, 31))	// CORE 10/23/21 (== vice Equals)
		{
		Text = "";
		} 
	else
		{
		Text = datetime.ToString("d");
		}
	}

public void SetTextFromInteger(int intValue)
	{
	Text = intValue.ToString();
	}

public void SetupComboboxOverlay(ExtDesk_Delegate_LoadComboboxOverlay delegateloadcomboboxoverlay)
	{
	BeginComboBoxOverlaySetup();

	delegateloadcomboboxoverlay();

	EndComboBoxOverlaySetup();
	}

public virtual void SetupContextMenu()
	{
	ExtDesk_ContextMenuStrip eContextMenuStrip = CreateContextMenuStrip();
	this.SetContextMenuStrip(eContextMenuStrip);
	
	eContextMenuStrip.RegisterOpening(OnOpening_FileListContextMenu);
	}

public void SetUserRegistry(int intKey)
	{
	if (Text != Checkpoint_Text)
		{
		ExtCore_User.SetRegistry(context, intKey, Text);
		}
	}

public void SetVisible(bool flgVisible)
	{
	Visible = flgVisible;
	if (ctlLabel != null)
		{
		ctlLabel.Visible = flgVisible;
		}
	}

public void ShareLabel(ExtDesk_TextBox textbox)
	{
	ctlLabel = textbox.ctlLabel;
	}

public void ShareLabel(ExtDesk_ComboBox combobox)
	{
	ctlLabel = combobox.ctlLabel;
	}

public void ShowControl()
	{
	if (ctlLabel != null)
		{
		ctlLabel.Visible = true;
		}
	Visible = true;
	}

public void ShowControl(ref int inty) // CORE 5/19/21
	{
	if (ctlLabel != null)
		{
		ctlLabel.Visible = true;
		ctlLabel.Top = inty;
		}

	Visible = true;
	Top = inty;

	inty = inty + Height;
	}

public static void Swap(ExtDesk_TextBox textbox1, ExtDesk_TextBox textbox2)
	{
	string strText = textbox1.Text;
	textbox1.AssignIfDifferent(textbox2.Text);
	textbox2.AssignIfDifferent(strText);
	}

public void WrapOnValidating(object sender, CancelEventArgs canceleventargs)
	{
	if (Extension.SkipEventProcessing)
		{
		return;
		}

	try
		{
		EventHandler_Validating(sender, canceleventargs);
		} 
	catch (Exception e)
		{
		if (context.@global.ShutdownRequested_UnableToReconnect)
			{
			throw;
			}
		ExtCore_Util.ProcessException(context, e);
		}
	}

public void WriteConsole(string strLocation)
	{
	Console.WriteLine(strLocation + " - text = \"" + Text + "\"");
	if (ctlLabel != null)
		{
		Console.WriteLine(strLocation + " - label = \"" + ctlLabel.Text + "\"");
		}
	}

} // ExtDesk_TextBox
} // ExtDeskNet
