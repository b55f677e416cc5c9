namespace ExtDeskNet {
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ExtCore;

/// <summary>
/// Summary description for ExtDesk_IntegerBox.
/// </summary>
public class ExtDesk_IntegerBox : ExtDesk_TextBox {
	/// <summary>
	/// When false, typed digits are shown as plain ToString output with no group separators; Data
	/// setter honours it too.
	/// </summary>
	public bool AllowCommas { get; set;} = true;

	/// <summary>
	/// Zero shows as an empty box rather than "0"; Data still reads 0, so IsDataPresent stays
	/// false.
	/// </summary>
	public bool BlankWhenZero { get; set;}
	private ExtDesk_ContextMenuStrip contextmenustrip { get; set;}

	/// <summary>
	/// DataActual is the value Data returns; keystrokes and delete write it directly alongside
	/// base.Text so the two stay in step.
	/// </summary>
	private int DataActual { get; set;}
	/// <summary>
	/// Baseline for undo; only SaveUndoText sets it, so Undo returns to the last saved point, not
	/// the previous keystroke.
	/// </summary>
	private int DataOriginal { get; set;}

	private ExtDesk_ToolStripMenuItem menuitemCopyStrip { get; set;}
	private ExtDesk_ToolStripMenuItem menuitemCutStrip { get; set;}
	private ExtDesk_ToolStripMenuItem menuitemDeleteStrip { get; set;}
	private ExtDesk_ToolStripMenuItem menuitemPasteStrip { get; set;}
	private ExtDesk_ToolStripMenuItem menuitemPropertiesStrip { get; set;}
	private ExtDesk_ToolStripMenuItem menuitemSelectAllStrip { get; set;}
	private ExtDesk_ToolStripMenuItem menuitemUndoStrip { get; set;}

	public ExtDesk_IntegerBox(ExtCore.ExtCore_Context context) : base(context) {
		contextmenustrip = new ExtDesk_ContextMenuStrip(context);
		this.SetContextMenuStrip(contextmenustrip);
		contextmenustrip.RegisterOpening(this.OnOpening_FileListContextMenu);

		menuitemUndoStrip = contextmenustrip.CreateMenuItem("&Undo", null, ContextUndo);
		menuitemUndoStrip.Image = ExtDesk_Icon.undo_square16;

		contextmenustrip.CreateDivider();

		menuitemCutStrip = contextmenustrip.CreateMenuItem("Cu&t", null, ContextCut);
		menuitemCutStrip.Image = ExtDesk_Icon.cut_clipboard16;

		menuitemCopyStrip = contextmenustrip.CreateMenuItem("&Copy", null, ContextCopy);
		menuitemCopyStrip.Image = ExtDesk_Icon.copy_clipboard16;

		menuitemPasteStrip = contextmenustrip.CreateMenuItem("&Paste", null, ContextPaste);
		menuitemPasteStrip.Image = ExtDesk_Icon.paste_clipboard16;

		menuitemDeleteStrip = contextmenustrip.CreateMenuItem("&Delete", null, ContextDelete);
		menuitemDeleteStrip.Image = ExtDesk_Icon.delete_x16;

		contextmenustrip.CreateDivider();

		menuitemSelectAllStrip = contextmenustrip.CreateMenuItem("Select &All", null, ContextSelectAll);
		menuitemSelectAllStrip.Image = ExtDesk_Icon.select_all_16;

		// The properties item exists only in developer sessions; menuitemPropertiesStrip stays
		// null otherwise.
		if (context.global.Developer) {
			contextmenustrip.CreateDivider();

			menuitemPropertiesStrip = contextmenustrip.CreateMenuItem("[Internal] IntegerBox Properties...", null, OnControlProperties);
			menuitemPropertiesStrip.Image = ExtDesk_Icon.properties16;
		}

		// Goes through the setter so the box shows "0" (or blank) from the start instead of an
		// empty string.
		this.Data = 0;
	}
	public int Data {
		get {
			return DataActual;
		}
		set {
			this.Property_Value_Set(value);
		}
	}

	public new string Text {
		get {
			// -- Text property is hidden.
			return base.Text;
		}
		set {
			// Writing Text would desynchronise the shown string from DataActual, so all writes
			// must go through Data.
			throw new ExtCore.ExtCore_Exception("set value of integer box by setting \"Data\" property.");
		}
	}

	public void ActionCopy() {

		if (SelectionLength == 0) {
			Clipboard.SetDataObject(base.Text);
			return;
		}
		// With a selection the whole trimmed text is copied, not just the selected part.
		Clipboard.SetDataObject(base.Text.Trim());
		return;
	}
	public void ActionCut() {
		//
		//	-- First copy everything that is selected to the clipboard.
		//	-- Then, remove everything that is selected.
		//
		if (this.ReadOnly) {
			return;
		}
		ActionCopy();
		// Cut always clears to zero regardless of how much was selected, after the copy has
		// captured the text.
		SetInitial();
		return;
	}
	public void ActionDelete() {
		if (this.ReadOnly) {
			return;
		}

		var intSelectionStart = this.SelectionStart;
		var strText = base.Text;

		//	-- If the cursor is at the end, ignore.
		if (intSelectionStart == strText.Length) {
			return;
		}

		//	-- If everything is selected, set to zero.
		if (base.SelectionLength == strText.Length) {
			SetInitial();
			this.Modified = true;
			return;
		}

		//	-- Remove the character just after the cursor.
		var strTextNew = strText.Remove(intSelectionStart,1);

		//	-- Remove a comma, if we deleted one.
		if (strTextNew.Length > 0) {
			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("ActionDelete"));

			// Deleting the first digit of "1,234" leaves ",234"; the leading separator is dropped
			// so it parses as 234.
			if (strTextNew[0] == ',') {
				strTextNew = strTextNew.Remove(0,1);

				Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("ActionDelete"));
			}
		}

		//	-- Parse what is left.
		int intValue;
		if (strTextNew.Length == 0) {
			intValue = 0;
		} else {
			bool blnConversionFailed;
			intValue = ExtCore.ExtCore_Int32.Parse(this.context,strTextNew,out blnConversionFailed);
			if (blnConversionFailed) {
				// Text reaching here came from formatted digits, so a failed parse is treated as
				// an error state.
				throw new ExtCore.ExtCore_Exception((string) null);
			}
		}

		//	-- Assign a formatted integer to the control.
		if (BlankWhenZero) {
			if (intValue == 0) {
				strTextNew = "";
			} else {
				strTextNew = ExtCore.ExtCore_Int32.GetFormatted(this.context,intValue);
			}
		} else {
			strTextNew = ExtCore.ExtCore_Int32.GetFormatted(this.context,intValue);
		}

		//	-- Assign the values.
		base.Text = strTextNew;
		DataActual = intValue;
		this.Modified = true;
		// Reformatting can shift separators, so the cursor is put back at its old index, not
		// recomputed.
		this.SelectionStart = intSelectionStart;
	}
	public void ActionPaste() {
		if (this.ReadOnly) {
			return;
		}

		bool blnConversionFailed;
		int intClipboardValue;
		//	-- Get the clipboard. It must have a zero-terminated string.
		string strClipboard = (string) (Clipboard.GetDataObject()).GetData(DataFormats.Text);
		if (strClipboard == null) {
			return;
		}

		//	-- Fail if clipboard data is not a number.
		intClipboardValue = ExtCore.ExtCore_Int32.Parse(this.context,strClipboard,out blnConversionFailed);
		if (blnConversionFailed) {
			MessageBox.Show("Unable to paste -- clipboard data is not numeric.");
			return;
		}

		//	-- Assign the value.
		this.Data = intClipboardValue;
		this.Modified = true;
	}
	public void ActionUndo() {
		//
		//	-- Undo last change.
		//
		if (this.ReadOnly) {
			return;
		}

		// Writes only when the value differs, so a no-op undo leaves Modified untouched.
		if (DataActual != DataOriginal) {
			this.Data = DataOriginal;
		}
	}
	public void Assign(int intValue) {
		//
		//	-- Assign a value to the control.
		//	-- Be sure to mark this control as altered (modified) AFTER the
		//	-- Property_Value_Set function does its work.
		//
		Data = intValue;
		this.Modified = true;
	}
	public void AssignIfDifferent(int intValue) {
		//
		//	-- When using the Assign function, this control will be marked as altered even
		//	-- if the new value is the same as the old one.
		//	-- AssignIfDifferent compares the old value with the new one, and if the
		//	-- values are the same, it leaves the _Modified flag unchanged.
		//
		if (intValue != Data) {
			this.Data = intValue;
			this.Modified = true;
		}
	}
	public void AssignWithoutFiringEvents(int intValue) {
		//
		//	-- This method is useful while you are initializing your own controls.
		//	-- This library fires events whenever one control causes another to change.
		//	-- For example, when you change the state, the city box will be cleared.
		//	-- Sometimes, you don't want that to happen.
		//

		Extension.SkipEventProcessing = true;

		try {
			this.Data = intValue;
			this.Modified = true;
		}
		finally {
			Extension.SkipEventProcessing = false;
		}
	}
	public void ContextCopy(Object sender, EventArgs eventargs) {
		ActionCopy();
	}
	public void ContextCut(Object sender, EventArgs eventargs) {
		try {
			this.PerformLockProcessing = false;

			ActionCut();
		}
		finally {
			this.PerformLockProcessing = true;
		}
	}
	public void ContextDelete(Object sender, EventArgs eventargs) {
		try {
			this.PerformLockProcessing = false;

			ActionDelete();
		}
		finally {
			this.PerformLockProcessing = true;
		}
	}
	public void ContextPaste(Object sender, EventArgs eventargs) {
		try {
			this.PerformLockProcessing = false;

			ActionPaste();
		}
		finally {
			this.PerformLockProcessing = true;
		}
	}
	public void ContextSelectAll(Object sender, EventArgs eventargs) {
		//
		//	-- Select all the text in the textbox.
		//	-- This function relies upon the .MaxLength attribute of the control. That MaxLength attribute is dynamically edited by TrailBlazer to be the same length as the data record's field.
		//
		this.SelectionStart = 0;
		// Uses MaxLength rather than text length; the box clamps the selection to the actual text.
		this.SelectionLength = this.MaxLength;
	}
	public void ContextUndo(Object sender, EventArgs eventargs) {
		ActionUndo();
	}
	protected override void Dispose(bool disposing) {
		if (this.IsDisposed) {
			return;
		}

		base.Dispose(disposing);
	}
	public override bool IsDataPresent() {
		if (DataActual != 0) {
			return true;
		}
		return false;
	}
	public void ModifyData(int intValue) {
		//
		//	-- Assign a value to the control.
		//	-- This function will mark the control as having been modified.
		//	-- You should use this function rather than the property assigner that
		//	-- is supplied by the compiler.
		//	-- Be sure to mark this control as altered (modified) AFTER the function does its work.
		//
		this.Data = intValue;
		this.Modified = true;
	}
	protected override void OnClick(EventArgs eventargs) {
	}
	protected override void OnKeyPress(KeyPressEventArgs keypresseventargs) {
		string strText;
		int intStart;
		int intSelectionStart;
		int intCommas = 0;

		try {
			if (this.ReadOnly) {
				keypresseventargs.Handled = true;
				return;
			}

			intSelectionStart = this.SelectionStart;
			strText = base.Text;

			var key = keypresseventargs.KeyChar;
			// Character 8 is backspace; it is turned into a move-left plus ActionDelete so
			// separator handling is shared.
			if (key == ((char) 8)) {
				//
				//	-- This is a backspace character.
				//

				//	-- If all the text is selected, clear it.

				if (this.SelectionLength == strText.Length) {
					SetInitial();
					this.Modified = true;
					keypresseventargs.Handled = true;
					return;
				}

				//	-- Imaginary text cursor is at the beginning of the line.

				if (intSelectionStart == 0) {
					keypresseventargs.Handled = true;
					return;
				}

				//	-- Only one number, and the imaginary cursor is in
				//	-- the middle of the line, just before the 1.

				if (intSelectionStart == 1 && Text.Length == 1) {
					SetInitial();
					this.Modified = true;
					keypresseventargs.Handled = true;
					return;
				}

				//	-- Back up to the previous character.

				intSelectionStart--;
				this.SelectionStart = intSelectionStart;

				ActionDelete();

				keypresseventargs.Handled = true;
				return;
			}

			//	-- Cursor is after the end of the numbers.

			if (intSelectionStart > strText.Length) {
				keypresseventargs.Handled = true;
				return;
			}

			//	-- If we get to here, we are trying to put a number below.

			if ((key < '0' ) | (key > '9')) {
				//	-- Data is not a number.

				keypresseventargs.Handled = true;
				return;
			}

			//	-- If the whole string is selected, trim it.
			//	-- This feature is so that if the person selects all the text and then starts typing,
			//	-- those new characters go at the beginning of the line.

			if (this.SelectionLength == strText.Length) {
				SetInitial();
				this.Modified = true;

				//	-- Begin anew at the cursor.

				base.Text = "";
				this.SelectionStart = 0;

				intSelectionStart = this.SelectionStart;
				strText = base.Text;
			}

			//	-- Get the count of the commas just before the IMAGINARY cursor.
			//	-- This iteration should be reviewed when making international versions.

			intStart = intSelectionStart + 1;
			if (intStart > strText.Length) {
				intStart = strText.Length;
			}

			if (intStart > 0) {
				intCommas = ExtCore.ExtCore_String.GetCount(this.context,strText.Substring(0,intStart),',');
			}

			//	-- Insert the newly typed character into the stream.

			strText = strText.Insert(intSelectionStart,key.ToString());

			//	-- Check for overflow.
			bool blnConversionFailed;
			int intConvertedInteger = ExtCore.ExtCore_Int32.Parse(this.context,strText,out blnConversionFailed);
			// A digit that overflows Int32 is silently refused, keeping the previous value.
			if (blnConversionFailed) {
				keypresseventargs.Handled = true;
				return;
			}

			//	-- Do we convert to a formatted integer?
			if (AllowCommas) {
				strText = ExtCore.ExtCore_Int32.GetFormatted(this.context,intConvertedInteger);
			} else {
				strText = intConvertedInteger.ToString();
			}

			if (strText == "") {
				strText = "0";
			}

			// The check runs on the formatted text, so separators count toward MaxLength.
			if (strText.Length > this.MaxLength) {
				keypresseventargs.Handled = true;
				return;
			}

			//	-- Adjust the IMAGINARY text cursor, if needed.

			if (intStart > 0) {
				if (ExtCore.ExtCore_String.GetCount(this.context,strText.Substring(0,intStart),',') > intCommas) {
					intSelectionStart++;
				}
			}

			//	-- Assign the new value.

			DataActual = intConvertedInteger;
			base.Text = strText;

			//	-- Adjust the IMAGINARY text cursor, its new position.

			intSelectionStart++;
			this.SelectionStart = intSelectionStart;

			this.Modified = true;
			keypresseventargs.Handled = true;
		}
		catch (Exception e) {

			// During an unrecoverable shutdown the exception propagates instead of being reported
			// and swallowed.
			if (context.global.ShutdownRequested_UnableToReconnect) {
				throw;
			}

			ExtCore.ExtCore_Util.ProcessException(this.context,e);
		}
	}
	protected override void OnMouseUp(MouseEventArgs mouseeventargs) {
		//
		//	-- Perform functions after mouse click.
		//	-- This has to be mouse up.
		//
		try {
			base.OnMouseUp(mouseeventargs);
		}
		catch (Exception e) {

			if (context.global.ShutdownRequested_UnableToReconnect) {
				throw;
			}

			ExtCore.ExtCore_Util.ProcessException(this.context,e);
		}
	}
	public void OnOpening_FileListContextMenu(object sender, CancelEventArgs canceleventargs) {
		ExtDesk_ContextMenuStrip menustrip = (ExtDesk_ContextMenuStrip) sender;

		// Everything is reset first so a read-only box leaves only Copy and Select All enabled.
		menuitemUndoStrip.Enabled = false;
		menuitemCutStrip.Enabled = false;
		menuitemCopyStrip.Enabled = true;
		menuitemPasteStrip.Enabled = false;
		menuitemDeleteStrip.Enabled = false;
		menuitemSelectAllStrip.Enabled = true;

		if (this.ReadOnly) {
			return;
		}

		//	-- Rules for undo.
		if (DataActual != DataOriginal) {
			menuitemUndoStrip.Enabled = true;
		}

		//	-- Rules for cut and delete.
		if (DataActual != 0) {
			menuitemCutStrip.Enabled = true;
			menuitemDeleteStrip.Enabled = true;
		}

		//	-- Rules for paste.
		bool blnConversionFailed;

		//	-- Get the clipboard. It must have a zero-terminated string.
		string strClipboard = (string) (Clipboard.GetDataObject()).GetData(DataFormats.Text);
		if (strClipboard != null) {
			// Paste is offered only when the clipboard text parses as an integer, matching
			// ActionPaste's own check.
			ExtCore.ExtCore_Int32.Parse(this.context,strClipboard,out blnConversionFailed);
			if (!blnConversionFailed) {
				menuitemPasteStrip.Enabled = true;
			}
		}

		//	-- Take focus back from the context menu.
		((ExtDesk_IntegerBox) menustrip.SourceControl).Focus();
	}
	protected override bool ProcessCmdKey(ref Message message, Keys keyData) {

		try {
			switch (keyData) {
				case Keys.Back | Keys.Alt:
					//
					//	-- This is the Undo command.
					//

					ActionUndo();
					break;

				case Keys.C | Keys.Control:
				ActionCopy();
					break;

				case Keys.Left:
				case Keys.Up:
				//	-- We are typing off-screen, so we don't want to see what we type.
				//	-- Turn off text selection.

				if (base.SelectionLength != 0) {
						base.SelectionLength = 0;
					}

				//	-- If at beginning of the text, don't move -- stay at first character.

				if (this.SelectionStart > 0) {
						this.SelectionStart--;
					}

				return true;

				case Keys.Right:
				case Keys.Down:
				//	-- We are typing off-screen, so we don't want to see what we type.
				//	-- Turn off text selection.

				if (base.SelectionLength != 0) {
						base.SelectionLength = 0;
					}

				// No upper clamp here; the text box limits SelectionStart to the text length.
				this.SelectionStart++;

				return true;

				case Keys.Delete:
				ActionDelete();

				return true;

				case Keys.Home:
				//	-- Move cursor to beginning of line.

				this.SelectionStart = 0;

				//	-- Turn off text selection.

				if (base.SelectionLength != 0) {
						base.SelectionLength = 0;
					}

				return true;

				case Keys.End:
				//	-- Move cursor to end of line.

				base.SelectionStart = this.MaxLength - 1;

				//	-- Turn off text selection.

				if (base.SelectionLength != 0) {
						base.SelectionLength = 0;
					}

				return true;

				case Keys.V | Keys.Control:
				case Keys.Insert | Keys.Shift:
					ActionPaste();
					break;

				case Keys.Delete | Keys.Shift:
				case Keys.X | Keys.Control:
					ActionCut();
					break;

				default:
					return base.ProcessCmdKey(ref message, keyData);
			}
		}
		catch (System.Exception x) {
			if (this.context.global.ShutdownRequested_UnableToReconnect) {
				throw;
			}

			ExtCore.ExtCore_Util.ProcessException(this.context,x);
		}
		// Handled keys and caught exceptions both report the key as consumed so the base box never
		// sees it.
		return true;
	}
	public void Property_Value_Set(int intValue) {
		//
		//	-- Puts the integer into the data array. Also puts its formatted version into the screen control.
		//

		DataActual = intValue;

		// Returns before formatting so zero stays blank, not "0".
		if (BlankWhenZero && intValue == 0) {
			base.Text = "";
			return;
		}

		if (AllowCommas) {
			base.Text = ExtCore.ExtCore_Int32.GetFormatted(this.context,intValue);
		} else {
			base.Text = intValue.ToString();
		}

		// Guard in case formatting yields an empty string for a non-blank value.
		if (Text == "") {
			base.Text = "0";
		}
	}
	public void SaveUndoText() {
		//
		//	-- Saves current text so that it can later be restored by calling ActionUndo.
		//	-- Compare original value with current value to determine whether any change was made.
		//
		DataOriginal = DataActual;
	}
	public void SetInitial() {
		this.Data = 0;
		// Cursor goes after the last character so the next digit appends.
		SelectionStart = Text.Length;
		SelectionLength = 0;
	}
}
}
