/*
 * Extends the WinForms ComboBox so each entry is an ExtDesk_ListBoxItem carrying display text, an
 * integer ID, a code and an optional value, and adds lookups, selection setters and SQL-filter
 * builders keyed on those fields. Items come in through the Add overloads and the LoadSqlTable
 * family, which step through a table's rows and read the current row's values from descriptor
 * objects after each GetData call. A read-only mode hides the combo and puts an ExtDesk_TextBox at
 * the same bounds in the same parent; several handlers then copy the combo's Text into that box.
 * Enter, paste and selection-change hooks run through wrapper methods that check the Extension
 * object kept in base.Tag for a skip flag and a re-entrancy flag. CompleteInitialization must run
 * before most members, because it stores the context and creates that Extension.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using System.Collections.Generic;

namespace ExtDeskNet
	{
	/// <summary>
	/// Control and Extension state start unset under the parameterless constructor, so code that
	/// uses it must call CompleteInitialization before touching Tag, SkipEventProcessing, the
	/// wrappers or the context menu.
	/// </summary>
	public class ExtDesk_ComboBox : ComboBox, ExtCore_IComboBox
		{
		public ExtCore_Context context { get; set; }

		public bool CodePresent { get; set; } = true;
		/// <summary>
		/// When true, IsUpdated compares the raw Text with a string descriptor instead of the
		/// selected item's Code; PrepareAutoFill and the state, province and country setups turn it
		/// on.
		/// </summary>
		public bool BoundAsString { get; set; }

		/// <summary>
		/// Snapshot of Text taken by Checkpoint and read by HasChangedSinceCheckpoint and Restore.
		/// It starts empty, so an empty combo counts as unchanged before any Checkpoint call.
		/// </summary>
		public string Checkpoint_Text { get; set; } = "";
		/// <summary>
		/// Optional caption label that follows this control through Hide, Show, enable, visibility
		/// and the focus font changes in OnEnter and OnLeave; ShareLabel can point it at another
		/// control's label.
		/// </summary>
		public ExtDesk_Label ctlLabel { get; set; }
		/// <summary>
		/// Non-null only while ReadOnly is true; it holds the read-only text box that replaces the
		/// combo on screen.
		/// </summary>
		public ExtDesk_TextBox ctlTextBox { get; set; }
		/// <summary>
		/// Bound descriptor; its SqlColName feeds the parameterless GetSql overloads, and its type
		/// (integer or string) decides how IsUpdated compares and what GetId's diagnostics include.
		/// It may be null.
		/// </summary>
		public ExtCore_DescObj dobj { get; set; }

		/// <summary>
		/// Must be set before the context menu is built for the "Activity..." item to appear;
		/// setting it later has no effect until SetupContextMenu runs again.
		/// </summary>
		public EventHandler EventHandler_Activity { get; set; }
		/// <summary>
		/// User handler chains invoked by the wrapper methods below, which route exceptions to
		/// ExtCore_Util and honor the extension's skip flag.
		/// </summary>
		EventHandler EventHandler_EnterKey { get; set; }
		EventHandler EventHandler_Paste { get; set; }
		EventHandler EventHandler_SelectedIndexChanged { get; set; }

		/// <summary>
		/// Brush OnDrawItem uses for items whose Selectable is false.
		/// </summary>
		public Brush DisabledBrushColor { get; set; } = Brushes.LightGray;

		/// <summary>
		/// Static, so one font instance is shared by every combo box.
		/// </summary>
		static Font _Font_ComboBox;
		/// <summary>
		/// Record whether each wrapper is already attached to its event, so repeated Register calls
		/// chain handlers without attaching the wrapper twice, and Dispose detaches only what was
		/// attached.
		/// </summary>
		bool HandlerActive_EnterKey { get; set; }
		bool HandlerActive_SelectedIndexChanged { get; set; }

		ImageList _ImageList;

		/// <summary>
		/// Assigned on first read and then reused; CompleteInitialization applies it to each new
		/// instance.
		/// </summary>
		public static Font Font_ComboBox
			{
			get
				{
				if (_Font_ComboBox == null)
					_Font_ComboBox = ExtDesk_Font.SegoeUI_8pt_Regular;

				return _Font_ComboBox;
				}
			}

		/// <summary>
		/// The getter creates an empty list on first read, so it never returns null; OnDrawItem and
		/// AutoSizeDropDownWidth reading it is enough to create one.
		/// </summary>
		public ImageList ImageList
			{
			get
				{
				if (_ImageList == null)
					_ImageList = new ImageList ();

				return _ImageList;
				}
			set => _ImageList = value;
			}

		/// <summary>
		/// Raised by ProcessCmdKey when Return is pressed; the event is private, and
		/// RegisterEnterKey attaches WrapOnEnterKey to it.
		/// </summary>
		event EventHandler OnKeyPressEnterKey;

		/// <summary>
		/// References to the entries built by CreateContextMenuStrip, kept so PrepareAutoFill can
		/// later reveal the editing items; each SetupContextMenu call replaces them with the new
		/// menu's items.
		/// </summary>
		public ExtDesk_ToolStripMenuItem menuitemActivityStrip { get; set; }
		public ExtDesk_ToolStripMenuItem menuitemPropertiesCopy { get; set; }
		public ExtDesk_ToolStripMenuItem menuitemPropertiesCut { get; set; }
		public ExtDesk_ToolStripMenuItem menuitemPropertiesDelete { get; set; }
		public ExtDesk_ToolStripMenuItem menuitemPropertiesPaste { get; set; }
		public ExtDesk_ToolStripMenuItem menuitemPropertiesSelectAll { get; set; }
		public ExtDesk_ToolStripMenuItem menuitemPropertiesStrip { get; set; }
		public ExtDesk_ToolStripMenuItem menuitemPropertiesUndo { get; set; }

		public int OriginalValue { get; set; }

		/// <summary>
		/// Backing state for ReadOnly; the setter acts only when the requested value differs from
		/// it.
		/// </summary>
		bool ReadOnlyActual { get; set; }
		/// <summary>
		/// SearchUsingCode and SearchExact choose how GetSql(string) turns the selection into SQL:
		/// by the selected Code, and then as an exact relation or a parsed pattern.
		/// </summary>
		public bool SearchExact { get; set; }
		public bool SearchUsingCode { get; set; }
		/// <summary>
		/// When true, Add(ExtDesk_ListBoxItem) inserts in Text order instead of appending; FastSort
		/// does not read it.
		/// </summary>
		public bool Sorted { get; set; }
		/// <summary>
		/// The extension object created by CompleteInitialization and stored in the base Tag slot;
		/// it carries the SkipEventProcessing and Processing flags the wrappers check.
		/// </summary>
		public ExtDesk_Control_Extension Extension => (ExtDesk_Control_Extension)base.Tag;
		/// <summary>
		/// Hides Control.Tag so caller tags are stored on the extension instead of replacing the
		/// extension in base.Tag.
		/// </summary>
		public object Tag
			{
			get => Extension.Tag;
			set => Extension.Tag = value;
			}
		/// <summary>
		/// True hides this control together with its label and read-only text box; false shows all
		/// three.
		/// </summary>
		public void Hide (bool hide)
			{
			if (hide == true)
				Hide ();
			else
				Show ();
			}

		public void Show (bool show)
			{
			if (show == true)
				Show ();
			else
				Hide ();
			}

		/// <summary>
		/// Declared with new, so the label and text box are hidden only when the call is made
		/// through this class's type; a call through a Control reference reaches base.Hide alone.
		/// </summary>
		public new void Hide ()
			{
			base.Hide ();

			if (ctlLabel != null)
				ctlLabel.Hide ();

			if (ctlTextBox != null)
				ctlTextBox.Hide ();
			}

		/// <summary>
		/// Same as Hide: the companions are shown only when called through this class's type.
		/// </summary>
		public new void Show ()
			{
			base.Show ();

			if (ctlLabel != null)
				ctlLabel.Show ();

			if (ctlTextBox != null)
				ctlTextBox.Show ();
			}

		/// <summary>
		/// Turning read-only on disables and hides the combo and creates a read-only
		/// ExtDesk_TextBox with the same Text, size, position and anchor, moving the label's
		/// association to it. Turning it off moves the combo to the box's position, points the
		/// label back at the combo, and removes and disposes the box. A parent is required for both
		/// directions.
		/// </summary>
		public bool ReadOnly
			{
			get => ReadOnlyActual;

			set
				{
				if (value != ReadOnlyActual)
					{
					if (value == true)
						{
						Enabled = false;
						Visible = false;

						// A new text box is built each time read-only turns on; the previous one
						// was disposed when read-only last turned off.
						ctlTextBox = new ExtDesk_TextBox (context);
						ctlTextBox.ReadOnlyDisplayForComboBox = true;
		    			ctlTextBox.Text = Text;
						ctlTextBox.ReadOnly = true;
						ctlTextBox.Width = Width;
						ctlTextBox.Height = Height;
						ctlTextBox.Left = Left;
						ctlTextBox.Top = Top;
						ctlTextBox.Anchor = Anchor;
		  				ctlTextBox.SetupContextMenu ();

						if (ctlLabel != null)
							{
							ctlTextBox.ctlLabel = ctlLabel;
							ctlLabel.AssociateControl (ctlTextBox);
							}

						// Joins the combo's parent so it appears where the combo was.
						Parent.Controls.Add (ctlTextBox);
						ReadOnlyActual = true;
						}
					else
						{
		       			if (ctlTextBox != null)
							{
							if (ctlLabel != null)
			     				ctlLabel.AssociateControl (this);

							Visible = true;
							// Any move applied to the text box while read-only carries back to the
							// combo.
							Left = ctlTextBox.Left;
							Top = ctlTextBox.Top; 
		 					Parent.Controls.Remove (ctlTextBox);
							ctlTextBox.Dispose ();

							ctlTextBox = null;
							}

						Enabled = true;
						Visible = true;
						ReadOnlyActual = false;
						}
					}
				}
			}

		/// <summary>
		/// While true, WrapOnEnterKey and WrapOnSelectedIndexChanged return without running user
		/// handlers.
		/// </summary>
		public bool SkipEventProcessing
			{
			get => Extension.SkipEventProcessing;
			set => Extension.SkipEventProcessing = value;
			}

		/// <summary>
		/// -1 for an empty list.
		/// </summary>
		public int MaxIndex
			{
			get => Items.Count - 1;
			}

		public ExtDesk_ComboBox ()
		    	{
		    	}

		/// <summary>
		/// Forwards with a null descriptor, so the parameterless GetSql and GetSql_AsTextBox
		/// overloads throw until dobj is set.
		/// </summary>
		public ExtDesk_ComboBox (ExtCore_Context context) : this (context, null)
			{
		   	}

		public ExtDesk_ComboBox (ExtCore_Context context, ExtCore_DescObj descobj)
		    	{
		    	CompleteInitialization (context, descobj);
		    	}

		/// <summary>
		/// Menu handler for the Activity item. Exceptions go to ProcessException_Core unless the
		/// global shutdown flag is set, in which case they propagate; the other context-menu
		/// handlers follow the same pattern.
		/// </summary>
		public void ActionActivity (System.Object sender, EventArgs eventargs)
		    	{
		    	try
		        	{
				EventHandler_Activity (this, eventargs);
			 	}
		    	catch (Exception e)
		        	{
			 	if (context.global.ShutdownRequested_UnableToReconnect == true)
			     		throw;

			 	ExtCore_Util.ProcessException_Core (context, e);
			 	}
			}

		/// <summary>
		/// With nothing selected the whole Text is copied; otherwise only the selected range, e.g.
		/// Text "Ontario" with SelectionStart 2 and SelectionLength 3 copies "tar".
		/// </summary>
		public void ActionCopy ()
			{
			if (SelectionLength == 0)
				Clipboard.SetDataObject (Text);  // Copy Entire Text
			else
				Clipboard.SetDataObject (Text.Substring (SelectionStart, SelectionLength));
			}

		/// <summary>
		/// Copy runs first, so with nothing selected the whole text goes to the clipboard and then
		/// ActionDelete clears it.
		/// </summary>
		public void ActionCut ()
			{
			ActionCopy ();
			ActionDelete ();
			}

		/// <summary>
		/// Removes the selected range; with nothing selected it clears the entire Text rather than
		/// one character.
		/// </summary>
		public void ActionDelete ()
			{
			if (SelectionLength != 0)
				Text = Text.Remove (SelectionStart, SelectionLength);
			else
				Text = "";
			}

		/// <summary>
		/// Assigning SelectedText replaces the current selection, or inserts at the caret when
		/// nothing is selected.
		/// </summary>
		public void ActionPaste ()
			{
			try
				{
				SelectedText = Clipboard.GetText ();
			 	}
		    	catch (Exception e)
		        	{
			 	if (context.global.ShutdownRequested_UnableToReconnect == true)
			     		throw;

			 	ExtCore_Util.ProcessException_Core (context, e);
			 	}
			}

		/// <summary>
		/// The current item count is passed where the other overloads pass an ID, so a list built
		/// only through this overload gets IDs 0, 1, 2 in order; sorted insertion or removals later
		/// break the match between ID and position.
		/// </summary>
		public new ExtDesk_ListBoxItem Add (string strText)
		    	{
			if (strText == null)
		    		throw new ExtCore_Exception (null);

		    	ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem (context, strText, Items.Count);

		    	return Add (listboxitem);
		    	}

		/// <summary>
		/// Overload resolution picks this form only when the second argument is neither an int nor
		/// a string at compile time.
		/// </summary>
		public new ExtDesk_ListBoxItem Add (string strText, object objValue)
		    	{
		    	ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem (context, strText, objValue);

		    	return Add (listboxitem);
		    	}
	
		public new ExtDesk_ListBoxItem Add (string strText, int intId)
		    	{
		    	ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem (context, strText, intId);

		    	return Add (listboxitem);
		    	}

		public new ExtDesk_ListBoxItem Add (string strText, int intId, object objValue)
		    	{
		    	ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem (context, strText, intId, objValue);

		    	return Add (listboxitem);
		    	}

		/// <summary>
		/// With a null code, FindIndex_Code can then find the item by its display text.
		/// </summary>
		public ExtDesk_ListBoxItem Add (string strText, string strCode)
		    	{
			// If code not supplied, use the strText.

		 	if (strCode == null)
		     		strCode = strText;

		    	ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem (context, strText, strCode);

		    	return Add (listboxitem);
		    	}

		public ExtDesk_ListBoxItem Add (string strText, int intId, string strCode)
		    	{
		    	ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem (context, strText, intId, strCode);

		    	return Add (listboxitem);
		    	}

		/// <summary>
		/// With Sorted set, scans for the first item whose Text compares greater under
		/// culture-sensitive String.Compare and inserts before it, so equal texts keep insertion
		/// order; inserting "MB" into AB, BC, NB stops at NB and lands at index 2. Each sorted
		/// insert is a linear scan. Without Sorted the item is appended.
		/// </summary>
		public new ExtDesk_ListBoxItem Add (ExtDesk_ListBoxItem listboxitem)
		    	{
		    	if (Sorted == true)
		        	{
		        	int intIndex;
		        	for (intIndex = 0; intIndex < Items.Count; intIndex++)
		            		{
		            		if (String.Compare (GetItem (intIndex).Text, listboxitem.Text) > 0)
		                		break;
		            		}

				Items.Insert (intIndex, listboxitem);
		        	}
		    	else
		        	Items.Add (listboxitem);

		    	return listboxitem;
		    	}

		/// <summary>
		/// Appends strText, then selects it if strName, lower-cased, trimmed and stripped of one
		/// pair of surrounding brackets, equals any comma-separated entry of the lower-cased
		/// strWork. E.g. " [Admin] " becomes "admin" and matches "user,ADMIN". Entries are not
		/// trimmed, so "user, admin" gives " admin" and no match. "[]" is left as is because of the
		/// three-character minimum.
		/// </summary>
		public void AddSelect (string strText, string strName, string strWork)
	    		{
		    	strWork = strWork.ToLower ();

		    	strName = strName.ToLower ();
		    	strName = strName.Trim ();

		    	if ((strName.Length >= 3) && (strName.StartsWith ("[") == true) && (strName.EndsWith ("]") == true))
		        	strName = strName.Substring (1, strName.Length - 2);

		    	string[] strItems = strWork.Split (new char[] {','});

		    	// The count before adding equals the new item's ID under Add(string), so
		    	// SetIndex_Id below selects it, provided no earlier item already has that ID
		    	// (FindIndex_Id returns the first match).
		    	int intIndex = Items.Count;

		    	Add (strText);

		    	for (int intIndex2 = 0; intIndex2 < strItems.Length; intIndex2++)
		        	{
		        	if (strItems[intIndex2] == strName)
		            		{
		            		SetIndex_Id (intIndex);

		            		Console.WriteLine ("Matched: " + intIndex.ToString () + " - " + strName);
		            		break;
		            		}
		        	}
	    		}

		/// <summary>
		/// Same matching as the other overload, but the item also gets a code, and its ID is set
		/// explicitly to the pre-add count.
		/// </summary>
		public void AddSelect (string strText, string strName, string strWork, string strCode)
	    		{
		    	strWork = strWork.ToLower ();

		    	strName = strName.ToLower ();
		    	strName = strName.Trim ();

		    	if ((strName.Length >= 3) && (strName.StartsWith ("[") == true) && (strName.EndsWith ("]") == true))
		        	strName = strName.Substring (1, strName.Length - 2);

		    	string[] strItems = strWork.Split (new char[] {','});

		    	int intIndex = Items.Count;

		    	Add (strText, intIndex, strCode);

		    	for (int intIndex2 = 0; intIndex2 < strItems.Length; intIndex2++)
		        	{
		        	if (strItems[intIndex2] == strName)
		            		{
		            		SetIndex_Id (intIndex);

		            		Console.WriteLine ("Matched: " + intIndex.ToString () + " - " + strName);
		            		break;
		            		}
		        	}
	    		}

		/// <summary>
		/// The menu is rebuilt because CreateContextMenuStrip disables Cut, Paste and Delete
		/// whenever the style is not DropDown at build time.
		/// </summary>
		public void AllowEdit ()
		    	{
		    	DropDownStyle = ComboBoxStyle.DropDown;
		    	SetupContextMenu ();
		    	}

		public void Assign (string strSource)
			{
		    	Text = strSource;
			}

		/// <summary>
		/// Example: MaxLength 5 and "Alberta" gives "Alber". A null strSource throws on Length.
		/// </summary>
		public void Assign_Truncate (string strSource)
			{
		    	// Truncate to largest size legal by schema.

		    	if (strSource.Length > MaxLength)
		        	Text = strSource.Substring (0, MaxLength);

		    	else
		        	Text = strSource;
			}

		/// <summary>
		/// Measures each item's Text in the current Font. Owner-drawn lists add the image width
		/// plus 1 when images exist, or just 1 otherwise. The widest result gets 20 added, is
		/// capped at 600, and is never narrower than the control. E.g. widest text 143.6 with
		/// 16-pixel images: (int)160.6 = 160, plus 20 = 180. Every item must be an
		/// ExtDesk_ListBoxItem or the cast throws.
		/// </summary>
		public void AutoSizeDropDownWidth ()
		    	{
		    	Graphics graphics = CreateGraphics ();

		    	try
		        	{
		        	int intMaxWidth = 0;

		        	for (int intIndex = 0; intIndex < Items.Count; intIndex++)
		           		{
		            		ExtDesk_ListBoxItem listitem = (ExtDesk_ListBoxItem)Items [intIndex];

		            		SizeF sizef = graphics.MeasureString (listitem.Text, Font);

		            		if (DrawMode == DrawMode.OwnerDrawFixed)
		                		{
			     			if (ImageList.Images.Count == 0)
			         			intMaxWidth = Math.Max (intMaxWidth, (int)(sizef.Width + 1));
			     			else
			         			intMaxWidth = Math.Max (intMaxWidth, (int)(sizef.Width +  ImageList.ImageSize.Width + 1));
		                		}
		            		else
			     		intMaxWidth = Math.Max (intMaxWidth, (int)(sizef.Width));
		            		}

		        	intMaxWidth = intMaxWidth + 20;

		        	if (intMaxWidth > 600)
		            		intMaxWidth = 600;

		        	DropDownWidth = Math.Max (intMaxWidth, Width);
		        	}

		    	finally
		        	{
		        	// The Graphics from CreateGraphics is released in finally even if measuring
		        	// throws.
		        	if (graphics != null)
			     		graphics.Dispose ();
		        	}
		    	}

		public void Checkpoint ()
			{
		    	Checkpoint_Text = Text;
			}

		/// <summary>
		/// Static and null-tolerant, so callers can pass an optional combo without checking it.
		/// </summary>
		public static void Clear (ExtDesk_ComboBox combobox)
		    	{
		    	if (combobox == null)
		        	return;

		    	combobox.Text = "";
		    	}

		/// <summary>
		/// Order matters: context is stored before the extension is built and before
		/// SetupContextMenu, which reads context.global.Developer. Each call replaces base.Tag with
		/// a fresh extension.
		/// </summary>
		public void CompleteInitialization (ExtCore_Context context, ExtCore_DescObj descobj)
		    	{
		    	this.context = context;
			base.Tag = new ExtDesk_Control_Extension (context, this);

		    	dobj = descobj;
		    	Font = Font_ComboBox;

		    	SetupContextMenu ();
		    	}

		/// <summary>
		/// With no selection or a selected ID of 0, the key gets 0, the value gets "", and 0 goes
		/// to AssignIfDifferent_NullIfZero; otherwise the selected ID and the current Text are
		/// written.
		/// </summary>
		public void CopyToDescriptors (ExtCore_DescInteger descintReference, ExtCore_DescInteger descintKey, ExtCore_DescString descstrValue)
		    	{
		    	int intId;
		    	string strText;
		    	GetData (out intId, out strText);
		    	descintReference.AssignIfDifferent_NullIfZero (intId);
		    	descintKey.AssignIfDifferent (intId);
		    	descstrValue.AssignIfDifferent (strText);
		    	}

		/// <summary>
		/// Builds Activity (only if a handler is already set), Cut, Copy, Paste, Delete, Select
		/// All, and a properties item for developers only. Of the editing items only Copy starts
		/// visible, and PrepareAutoFill reveals the rest. For styles other than DropDown, Cut,
		/// Paste and Delete are also disabled.
		/// </summary>
		public ExtDesk_ContextMenuStrip CreateContextMenuStrip ()
		    	{
		    	ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip (context);

		    	if (EventHandler_Activity != null)
		        	{
		        	menuitemActivityStrip = contextmenustrip.CreateMenuItem ("Activity...", null, ActionActivity);
		        	contextmenustrip.CreateDivider ();
		        	}

		    	menuitemPropertiesCut = contextmenustrip.CreateMenuItem ("Cu&t", null, OnContextCut);
		    	menuitemPropertiesCut.Image = ExtDesk_Icon.cut_clipboard16;
		    	menuitemPropertiesCut.Visible = false;

		    	menuitemPropertiesCopy = contextmenustrip.CreateMenuItem ("&Copy", null, OnContextCopy);
		    	menuitemPropertiesCopy.Image = ExtDesk_Icon.copy_clipboard16;
		    	menuitemPropertiesCopy.Visible = true;

		    	menuitemPropertiesPaste = contextmenustrip.CreateMenuItem ("&Paste", null, OnContextPaste);
		    	menuitemPropertiesPaste.Image = ExtDesk_Icon.paste_clipboard16;
		    	menuitemPropertiesPaste.Visible = false;

		    	menuitemPropertiesDelete = contextmenustrip.CreateMenuItem ("&Delete", null, OnContextDelete);
		    	menuitemPropertiesDelete.Image = ExtDesk_Icon.delete_x16;
		    	menuitemPropertiesDelete.Visible = false;

		    	contextmenustrip.CreateDivider();
	
		    	menuitemPropertiesSelectAll = contextmenustrip.CreateMenuItem ("Select &All", null, OnContextSelectAll);
		    	menuitemPropertiesSelectAll.Image = ExtDesk_Icon.select_all_16;
		    	menuitemPropertiesSelectAll.Visible = false;

		    	if (context.global.Developer == true)
		        	{
		        	contextmenustrip.CreateDivider();

		        	menuitemPropertiesStrip = contextmenustrip.CreateMenuItem ("[Internal] ComboBox Properties...", null, OnControlProperties);
		        	menuitemPropertiesStrip.Image = ExtDesk_Icon.properties16;
		        	}

		    	if (DropDownStyle != ComboBoxStyle.DropDown)
		        	{
			 	menuitemPropertiesCut.Enabled = false;
			 	menuitemPropertiesPaste.Enabled = false;
			 	menuitemPropertiesDelete.Enabled = false;
		        	}

		    	return contextmenustrip;
		    	}

		/// <summary>
		/// Disables the read-only text box and the label along with the combo.
		/// </summary>
		public void Disable ()
			{
			Enabled = false;

		    	if (ctlTextBox != null)
		        	ctlTextBox.Enabled = false;

		    	if (ctlLabel != null)
		        	ctlLabel.Enabled = false;
		    	}

		/// <summary>
		/// A second call returns at the IsDisposed check. On managed disposal it deregisters the
		/// extension, clears the user handler chains, detaches each wrapper only if its Active flag
		/// shows it was attached, and disposes the image list before calling the base.
		/// </summary>
		protected override void Dispose (bool disposing)
		    	{
		    	if (IsDisposed == true)
		        	return;

		    	if (disposing == true)
		        	{
			 	Extension.Deregister ();
			 	EventHandler_Activity = null;
			 	EventHandler_Paste = null;

		    		if (HandlerActive_EnterKey == true)
		        		{
			     		EventHandler_EnterKey = null;
			     		OnKeyPressEnterKey -= WrapOnEnterKey;
		        		HandlerActive_EnterKey = false;
		        		}

		    		if (HandlerActive_SelectedIndexChanged == true)
			    		{
			     		EventHandler_SelectedIndexChanged = null;
			     		SelectedIndexChanged -= WrapOnSelectedIndexChanged;
					HandlerActive_SelectedIndexChanged = false;
			     		}

			 	if (ImageList != null)
			     		{
			     		ImageList.Dispose ();
			     		ImageList = null;
			     		}
			 	}

			base.Dispose (disposing);
		    	}

         /// <summary>
         /// Copies only the visible Text, not items or IDs; a null source is ignored, but the
         /// destination must be non-null.
         /// </summary>
         public static void Duplicate (ExtDesk_ComboBox comboboxDest, ExtDesk_ComboBox comboboxSource)
		    	{
		    	if (comboboxSource == null)
		        	return;

		    	comboboxDest.Text = comboboxSource.Text;
		    	}

		/// <summary>
		/// If not yet read-only, the ReadOnly setter then disables and hides the combo and builds
		/// the text box; if already read-only, the setter does nothing and the hidden combo stays
		/// enabled.
		/// </summary>
		public void EnableAsReadOnly ()
			{
			Enabled = true;

		    	if (ctlTextBox != null)
				ctlTextBox.Enabled = true;

		    	if (ctlLabel != null)
				ctlLabel.Enabled = true;

		    	ReadOnly = true;
		    	}
	
		/// <summary>
		/// Leaving read-only disposes the text box and re-enables the combo; if already updatable,
		/// the setter does nothing.
		/// </summary>
		public void EnableAsUpdatable ()
			{
		    	Enabled = true;

		    	if (ctlTextBox != null)
				ctlTextBox.Enabled = true;

		    	if (ctlLabel != null)
				ctlLabel.Enabled = true;

		    	ReadOnly = false;
		    	}

		/// <summary>
		/// Sorts the item collection in place through an ArrayList adapter using Comparer.Default,
		/// so the items must be comparable to each other; this is separate from Add's
		/// String.Compare ordering.
		/// </summary>
		public void FastSort ()
		    	{
		  	ArrayList.Adapter (Items).Sort ();
		    	}

		/// <summary>
		/// Linear scan returning the first index whose Code matches, ordinally and ignoring case
		/// when flgIgnoreCase is set, otherwise with exact ordinal equality; -1 when none match.
		/// </summary>
		public int FindIndex_Code (string strCode, bool flgIgnoreCase = false)
		    	{
		    	for (int intIndex2 = 0; intIndex2 < Items.Count; intIndex2++)
		        	{
		        	ExtDesk_ListBoxItem item = GetItem (intIndex2);

			 	if (flgIgnoreCase == true)
		           		{
		            		if (String.Compare (item.Code, strCode, StringComparison.OrdinalIgnoreCase) == 0)
		                		return intIndex2;
			     		}

			 	else if (item.Code == strCode)
		            		return intIndex2;
		        	}

		    	return -1;
			}

		/// <summary>
		/// First item with the given ID wins; -1 when absent.
		/// </summary>
		public int FindIndex_Id (int intId)
		    	{
		    	for (int intIndex = 0; intIndex < Items.Count; intIndex++)
		        	{
		        	if (GetItem (intIndex).ID == intId)
		            		return intIndex;    // Found
		        	}

		    	return -1;
		    	}

		/// <summary>
		/// Case-insensitive by upper-casing both sides in the current culture, so "on" finds "ON";
		/// a null strText throws.
		/// </summary>
		public int FindIndex_Text (string strText)
		    	{
		    	strText = strText.ToUpper ();

		    	for (int intIndex = 0; intIndex < Items.Count; intIndex++)
		        	{
		        	if (GetItem (intIndex).Text.ToUpper () == strText)
		            		return intIndex;    // Found
		        	}

		    	return -1;
		    	}

		/// <summary>
		/// No guard for an empty selection: with SelectedIndex -1 the Items indexer throws. GetTag
		/// and GetText behave the same way.
		/// </summary>
		public string GetCode ()
		    	{
		    	return GetItem (SelectedIndex).Code;
		    	}

		/// <summary>
		/// An ID of 0 is handled like no selection: a selected item with ID 0 yields (0, ""), while
		/// one with ID 7 yields (7, Text).
		/// </summary>
		public void GetData (out int intId, out string strValue)
		    	{
		    	if (SelectedIndex == -1)
		        	{
		        	intId = 0;
		        	strValue = "";
		        	return;
		        	}

		    	intId = GetId ();

		    	if (intId == 0)
		        	{
		        	strValue = "";
		        	return;
		        	}

		    	strValue = Text;
		    	}

		/// <summary>
		/// The check runs after each line is appended, so up to 102 items (indices 0 through 101)
		/// are listed before the "..." marker.
		/// </summary>
		public string GetDebugList ()
		    	{
		    	string strList = "";

		    	for (int intIndex = 0; intIndex < Items.Count; intIndex++)
		        	{
		        	ExtDesk_ListBoxItem listBoxItem = GetItem (intIndex);

				strList = strList + "\"" + listBoxItem.Text + "\", ID = " + listBoxItem.ID + "\n";

		        	if (intIndex > 100)
		           		{
		            		strList = strList + "...\n";
		            		break;
		            		}
		        	}

		    	return strList;
		    	}

		/// <summary>
		/// Throws when nothing is selected, with a message built from the bound descriptor's data
		/// or text, the current Text, the item list and the parent chain. Code that accepts an
		/// empty selection should use GetIdConditional or GetData instead.
		/// </summary>
		public int GetId ()
		    	{
		    	if (SelectedIndex == -1)
		        	{
		        	string strDiagnostics = "SelectedIndex = -1;";

		        	if (dobj != null)
		           		{
		           		if (dobj is ExtCore_DescInteger)
	       		    			{
			     			ExtCore_DescInteger descint = (ExtCore_DescInteger)dobj;
			     			strDiagnostics = strDiagnostics + "descint.data = " + descint.Data + ";";
			     			}

			     		else if (dobj is ExtCore_DescString)
		           			{
		       		     		ExtCore_DescString descstr = (ExtCore_DescString)dobj;
			     			strDiagnostics = strDiagnostics + "descstr.text = \"" + descstr.Text + "\";";
			     			}
			     		}

		        	strDiagnostics = strDiagnostics + "\n\n";
		        	strDiagnostics = strDiagnostics + "Text = \"" + Text + "\"\n";

		        	strDiagnostics = strDiagnostics + "------ List Items ------\n\n";
		        	strDiagnostics = strDiagnostics + GetDebugList ();

		        	strDiagnostics = strDiagnostics + ExtDesk_Control_Util.GetParentDebugInfo (this);

		        	throw new ExtCore_Exception (strDiagnostics);
		        	}

		    	return GetItem (SelectedIndex).ID;
		    	}

		/// <summary>
		/// -1 when no item's text matches case-insensitively.
		/// </summary>
		public int GetId_Text (string strText)
		    	{
		    	int intIndex = FindIndex_Text (strText);
		    	if (intIndex == -1)
		        	return -1;

		    	return GetItem (intIndex).ID;
		    	}

		/// <summary>
		/// Returns -1 instead of throwing when nothing is selected.
		/// </summary>
		public int GetIdConditional ()
		    	{
		    	if (SelectedIndex == -1)
		        	return -1;

		    	return GetItem (SelectedIndex).ID;
		    	}

		/// <summary>
		/// Returns null when nothing is selected.
		/// </summary>
		public ExtDesk_ListBoxItem GetItem ()
		    	{
		    	if (SelectedIndex == -1)
		        	return null;

		    	return (ExtDesk_ListBoxItem)Items [SelectedIndex];
		    	}

		/// <summary>
		/// The cast throws if the item at that position is not an ExtDesk_ListBoxItem.
		/// </summary>
		public ExtDesk_ListBoxItem GetItem (int intIndex)
		    	{
		    	return (ExtDesk_ListBoxItem)Items [intIndex];
		    	}

		/// <summary>
		/// In code mode, SelectedIndex 0 is handled like no selection and yields "", so the first
		/// item produces no condition. Otherwise the selected Code becomes an equality relation
		/// when SearchExact is set, or is passed through ExtCore_SqlParse. Outside code mode the
		/// typed Text is parsed instead.
		/// </summary>
		public string GetSql (string strColumnName)
		    	{
	 	    	string strResult;

		    	if (SearchUsingCode == true)
		        	{
		        	if (SelectedIndex <= 0)
		            		strResult = "";
		        	else
		            		{
					ExtDesk_ListBoxItem listitem = GetItem ();

		         		if (SearchExact == true)
			     			strResult = ExtCore_SqlTable.StringFromRelation (context, strColumnName, "=", listitem.Code, true);
		         		else
			     			strResult = ExtCore_SqlParse.GetSql (context, strColumnName, listitem.Code);
		            		}
		        	}
		    	else
		        	strResult = ExtCore_SqlParse.GetSql (context, strColumnName, Text);

		    	return strResult;
		    	}

		public string GetSql (ExtCore_DescObj descobj)
		    	{
		    	return GetSql (descobj.SqlColName);
		    	}

		/// <summary>
		/// Requires a bound descriptor; throws when dobj is null.
		/// </summary>
		public string GetSql ()
			{
		    	if (dobj == null)
		        	throw new ExtCore_Exception (null);

		    	return GetSql (dobj.SqlColName);
		    	}

		/// <summary>
		/// Treats Text as free text, ignoring codes and selection; this overload parses it as
		/// non-numeric.
		/// </summary>
		public virtual string GetSql_AsTextBox (string strColumnName)
			{
		    	return GetSql_AsTextBox (strColumnName, false);
		    	}

		public string GetSql_AsTextBox (string strColumnName, bool flgNumeric)
		    	{
		    	return ExtCore_SqlParse.GetSql (context, strColumnName, Text, flgNumeric);
		    	}

		public string GetSql_AsTextBox (string strColumnName, bool flgNumeric, bool flgGeneric)
		   	{
		    	return ExtCore_SqlParse.GetSql (context, strColumnName, Text, flgNumeric, flgGeneric);
		    	}

		/// <summary>
		/// Integer, long and decimal descriptors have Text parsed as numeric; any other descriptor
		/// type as text.
		/// </summary>
		public virtual string GetSql_AsTextBox (ExtCore_DescObj Dobj)
		    	{
		    	if (Dobj is ExtCore_DescInteger)
		        	return (GetSql_AsTextBox (Dobj.SqlColName, true));
		    	else if (Dobj is ExtCore_DescLong)
		        	return (GetSql_AsTextBox (Dobj.SqlColName, true));
		    	else if (Dobj is ExtCore_DescDecimal)
		        	return (GetSql_AsTextBox (Dobj.SqlColName, true));

		    	return (GetSql_AsTextBox (Dobj.SqlColName, false));
		    	}

		public virtual string GetSql_AsTextBox ()
		    	{
		    	if (dobj == null)
		        	throw new ExtCore_Exception (null);

		    	return GetSql_AsTextBox (dobj);
		    	}

		/// <summary>
		/// Returns the selected item's Tag, not the control's Tag property.
		/// </summary>
		public object GetTag ()
		    	{
		    	return GetItem (SelectedIndex).Tag;
		    	}

		public string GetText ()
		    	{
		    	return GetItem (SelectedIndex).Text;
		    	}

		/// <summary>
		/// Null when no item has that ID.
		/// </summary>
		public string GetText_Id (int intId)
		    	{
		    	int intIndex = FindIndex_Id (intId);

		    	if (intIndex == -1)
		        	return null;

		    	return GetItem (intIndex).Text;
		    	}

	       public ExtDesk_Form GetTopLevelForm ()
		    	{
		    	return ExtDesk_Control.GetTopLevelForm (this);
		    	}

		public ExtDesk_Panel_Form GetTopLevelPanel ()
		    	{
		    	return ExtDesk_Control.GetTopLevelPanel (this);
		    	}

		/// <summary>
		/// Ordinal comparison of the current Text with the snapshot from Checkpoint.
		/// </summary>
		public bool HasChangedSinceCheckpoint ()
		    	{
		    	if (Text == Checkpoint_Text)
		        	return false;

		    	return true;
		    	}

		/// <summary>
		/// Unlike Hide, leaves the read-only text box as it is.
		/// </summary>
		public void HideControl ()
		    	{
		    	if (ctlLabel != null)
		        	ctlLabel.Visible = false;

		    	Visible = false;
			}

		/// <summary>
		/// False for no selection or a selected ID of 0; GetId cannot throw here because the -1
		/// case returns first.
		/// </summary>
		public virtual bool IsDataPresent ()
		    	{
		    	if (SelectedIndex == -1)
		        	return false;

		    	if (GetId () == 0)
		        	return false;

		    	return true;
		    	}

		/// <summary>
		/// Integer descriptor: updated when the selected ID differs from Data, and no selection
		/// counts as unchanged. String descriptor: with BoundAsString it compares Text; otherwise
		/// it compares the selected Code, or Text when nothing is selected. No descriptor or any
		/// other type gives false.
		/// </summary>
		public bool IsUpdated ()
		    	{
		    	if (dobj != null)
		        	{
		        	if (dobj is ExtCore_DescInteger)
		           		{
					ExtCore_DescInteger descint = (ExtCore_DescInteger)dobj;

		            		 if (SelectedIndex == -1)
		                		return false;

		            		 if (GetItem (SelectedIndex).ID != descint.Data)
		                		return true;
		           		}

		        	if (dobj is ExtCore_DescString)
		           		{
					ExtCore_DescString descstr = (ExtCore_DescString)dobj;

		            		if(BoundAsString == true)
		                		{
		                		if (Text != descstr.Text)
		                    			return true;
		                		}
		            		else
		                		{
		                		if (SelectedIndex == -1)
		                    			{
						    	if (Text != descstr.Text)
								return true;
		                   			}
                  				else if (GetItem (SelectedIndex).Code != descstr.Text)
		                			return true;
		                		}
		           		}
		        	}

		    	return false;
		    	}

		/// <summary>
		/// Skipped and null entries leave gaps in the IDs: {"", "Jan", null, "Mar"} adds Jan with
		/// ID 1 and Mar with ID 3.
		/// </summary>
		public void LoadArraySkippingFirst (string [] strItems)
		    	{
		    	// This function load an array of strings into the ComboBox.  Since no ID is available, the array
		    	// index will be used for the ID.  This is not suitable if the ID is used for sql.  Intended typically
		    	// use is for the sexes, months, and other similar lists.


		    	// Guard Clauses...
		    	if (strItems == null)
		        	{
		        	// A null array is logged with its source location and ignored.
		        	ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("LoadArraySkippingFirst") + " - strItems == null");
		        	return;
		        	}

		    	// Normal Logic...

		    	BeginUpdate ();

		    	string strName = "";

		    	for (int intIndex = 1; intIndex < strItems.Length; intIndex++)
		        	{
		        	strName = strItems [ intIndex ];

		        	if (strName == null)
		           		continue;

		        	Add (strName, intIndex);
		        	}

		    	EndUpdate ();
		    	}

		/// <summary>
		/// Loads favorite-search names and IDs for one table, keeping rows that are not private or
		/// that belong to the logged-on user, ordered by name. The table's event processing is
		/// deferred during the load and resumed even if SqlLoad throws. Items are appended, so
		/// existing entries remain.
		/// </summary>
		public void LoadFavoriteSearches (int intTableID)
		    	{
		    	ExtCore_SqlTable_FavoriteSearch favoritesearch = new ExtCore_SqlTable_FavoriteSearch (context, context.global.sqldatabasePrimary);

		    	favoritesearch.SelectColumn (favoritesearch.Name);
		    	favoritesearch.SelectColumn (favoritesearch.FavoriteSearchId);

		    	favoritesearch.CreateParmList ();

		    	ExtCore_SqlParm sqlparmTableId = favoritesearch.AddParm_Integer (intTableID);
		    	ExtCore_SqlParm sqlparmFalse = favoritesearch.AddParm_Bool (false);
		    	ExtCore_SqlParm sqlparmLogOnUserId = favoritesearch.AddParm_Integer (context.global.LogonUserIdFromUserTable);

		    	favoritesearch.Where (favoritesearch.SearchTableId, "=", sqlparmTableId);

		    	string strWhere = ExtCore_SqlTable.StringFromRelation (context, favoritesearch.ScopePrivate, "=", sqlparmFalse);
		    	strWhere = ExtCore_SqlTable.StringFromRelationOr (context, strWhere, favoritesearch.OwnerUserId, "=", sqlparmLogOnUserId);
		    	favoritesearch.WhereAnd (strWhere);

		    	favoritesearch.SetOrder (favoritesearch.Name);

		    	favoritesearch.BeginDeferEventProcessing ();

		    	try
		        	{
		        	favoritesearch.SqlLoad ();
		        	}
		    	finally
		        	{
		        	favoritesearch.EndDeferEventProcessing ();
		        	}

		    	BeginUpdate ();

		    	try
		        	{
		        	// GetData moves the table's column descriptors to this row, and Add reads Name
		        	// and FavoriteSearchId right after.
		        	for (int intIndex = 0; intIndex < favoritesearch.dtable.Rows.Count; intIndex++)
		            		{
		            		favoritesearch.GetData (intIndex);
		            		Add (favoritesearch.Name.Text, favoritesearch.FavoriteSearchId.Data);
		            		}
		        	}
		    	finally
		        	{
		        	EndUpdate ();
		        	}

		    	// Widens the drop-down to fit the loaded names.
		    	AutoSizeDropDownWidth ();
		    	}

		/// <summary>
		/// Relies on GetData(intIndex) refreshing descstr and descint with that row's values; Add
		/// reads them right after.
		/// </summary>
		public void LoadSqlTable (ExtCore_SqlTable sqltable, ExtCore_DescString descstr, ExtCore_DescInteger descint)
		    	{
		    	BeginUpdate ();

		    	for (int intIndex = 0; intIndex < sqltable.dtable.Rows.Count; intIndex++)
		        	{
		        	sqltable.GetData (intIndex);
		        	Add (descstr.Text, descint.Data);
		        	}

		    	EndUpdate ();
		    	}

		/// <summary>
		/// A row flagged hidden is still added when its ID equals intCurrentlySelected, so the
		/// current value stays in the list; a hidden row with ID 12 is added only when 12 is
		/// passed.
		/// </summary>
		public void LoadSqlTable (ExtCore_SqlTable sqltable, ExtCore_DescString descstr, ExtCore_DescInteger descint, ExtCore_DescBool descboolHide, int intCurrentlySelected)
		    	{
		    	BeginUpdate ();

		    	for (int intIndex = 0; intIndex < sqltable.dtable.Rows.Count; intIndex++)
		        	{
		        	sqltable.GetData (intIndex);

		        	if ((descboolHide.Data == false) || (descint.Data == intCurrentlySelected))
		            		Add (descstr.Text, descint.Data);
		        	}

		    	EndUpdate ();
		    	}

		/// <summary>
		/// The text is the long value and the ID is the row position: rows holding 500 and 750
		/// become "500" with ID 0 and "750" with ID 1.
		/// </summary>
		public void LoadSqlTable (ExtCore_SqlTable sqltable, ExtCore_DescLong desclongSource)
		    	{
		    	BeginUpdate ();

		    	for (int intIndex = 0; intIndex < sqltable.dtable.Rows.Count; intIndex++)
		        	{
		        	sqltable.GetData (intIndex);
		        	Add (desclongSource.Data.ToString(), intIndex);
		        	}

		    	EndUpdate ();
		    	}

		/// <summary>
		/// Uses the string-code overload, so a null code falls back to the name.
		/// </summary>
		public void LoadSqlTable_Code (ExtCore_SqlTable sqltable, ExtCore_DescString descstrName, ExtCore_DescString descstrCode)
		    	{
		    	BeginUpdate ();

		    	for (int intIndex = 0; intIndex < sqltable.dtable.Rows.Count; intIndex++)
		        	{
		        	sqltable.GetData (intIndex);
		        	Add (descstrName.Text, descstrCode.Text);
		        	}

		    	EndUpdate ();
		    	}

		public void LoadSqlTable_Code_Filtered (ExtCore_SqlTable sqltable, ExtCore_DescString descstrDescription, ExtCore_DescString descstrCode, ExtCore_DescString descstrFilter, string strFilter)
		    	{
		    	LoadSqlTable_Code_Filtered (sqltable, descstrDescription, descstrCode, descstrFilter, strFilter, false);
		    	}

		/// <summary>
		/// Keeps only rows whose filter column equals strFilter exactly and case-sensitively. With
		/// flgAppendCode the display text becomes "Ontario [ON]" while the stored code stays "ON".
		/// </summary>
		public void LoadSqlTable_Code_Filtered (ExtCore_SqlTable sqltable, ExtCore_DescString descstrDescription, ExtCore_DescString descstrCode, ExtCore_DescString descstrFilter, string strFilter, bool flgAppendCode)
		    	{
		    	BeginUpdate ();

		    	for (int intIndex = 0; intIndex < sqltable.dtable.Rows.Count; intIndex++)
		        	{
		        	sqltable.GetData (intIndex);

		        	if (descstrFilter.Text != strFilter)
		            		continue;

		        	string strNameToAdd = descstrDescription.Text;

		        	if (flgAppendCode == true)
		            		strNameToAdd = strNameToAdd + " [" + descstrCode.Text + "]";

		        	Add (strNameToAdd, descstrCode.Text);
		        	}

		    	EndUpdate ();
		    	}

		public void LoadSqlTable_Code_Tag (ExtCore_SqlTable sqltable, ExtCore_DescString descstrName, ExtCore_DescInteger descint, ExtCore_DescString descstrCode)
		    	{
		    	BeginUpdate ();

		    	for (int intIndex = 0; intIndex < sqltable.dtable.Rows.Count; intIndex++)
		        	{
		        	sqltable.GetData (intIndex);
		        	// The cast to object selects the value-carrying overload rather than the
		        	// string-code one.
		        	Add (descstrName.Text, descint.Data, (object)descstrCode);
		        	}

		    	EndUpdate ();
		    	}

		/// <summary>
		/// Six fixed entries with fixed IDs; the IDs are not sequential, so lookups must go through
		/// FindIndex_Id.
		/// </summary>
		public void LoadSybeTroEmployees ()
			{
			Add ("Doe, Alex", 37);
			Add ("Roe, Jordan", 40841);
			Add ("Moe, Casey", 27);
			Add ("Moe, Riley", 38);
			Add ("Poe, Morgan", 461);
			Add ("Loe, Taylor", 53161);
		    	}

		public void MakeVisible ()
		    	{
		    	Visible = true;

		    	if (ctlLabel != null)
		        	ctlLabel.Visible = true;
		    	}

		/// <summary>
		/// Copy is allowed in every style, so this handler is not disabled for DropDownList.
		/// </summary>
		public void OnContextCopy (System.Object sender, EventArgs eventargs)
			{
		    	try
		        	{
				ActionCopy ();
			 	}
		    	catch (Exception e)
		        	{
			 	if (context.global.ShutdownRequested_UnableToReconnect == true)
			     		throw;

			 	ExtCore_Util.ProcessException_Core (context, e);
			 	}
			}

		public void OnContextCut (System.Object sender, EventArgs eventargs)
			{
		    	try
		        	{
				ActionCut ();
			 	}
		    	catch (Exception e)
		        	{
			 	if (context.global.ShutdownRequested_UnableToReconnect == true)
			     		throw;

			 	ExtCore_Util.ProcessException_Core (context, e);
			 	}
			}

		public void OnContextDelete (System.Object sender, EventArgs eventargs)
			{
			try
		        	{
				ActionDelete ();
			 	}
		    	catch (Exception e)
		        	{
			 	if (context.global.ShutdownRequested_UnableToReconnect == true)
			     		throw;

			 	ExtCore_Util.ProcessException_Core (context, e);
			 	}
			}

		/// <summary>
		/// After pasting, runs the one handler registered through RegisterPaste; an exception from
		/// either step takes the same path.
		/// </summary>
		public void OnContextPaste (System.Object sender, EventArgs eventargs)
			{
			try
		        	{
				ActionPaste ();

		        	if (EventHandler_Paste != null)
		        		EventHandler_Paste (sender, eventargs);
			 	}
		    	catch (Exception e)
		        	{
			 	if (context.global.ShutdownRequested_UnableToReconnect == true)
			     		throw;

			 	ExtCore_Util.ProcessException_Core (context, e);
			 	}
			}

		public void OnContextSelectAll (System.Object sender, EventArgs eventargs)
			{
		    	try
		        	{
				SelectAll ();
			 	}
		    	catch (Exception e)
		        	{
			 	if (context.global.ShutdownRequested_UnableToReconnect == true)
			     		throw;

			 	ExtCore_Util.ProcessException_Core (context, e);
			 	}
			}

		/// <summary>
		/// The cast assumes the top-level control is an ExtDesk_Form and throws otherwise;
		/// FreeResources runs after the modal dialog closes.
		/// </summary>
		public void OnControlProperties (System.Object sender, EventArgs eventargs)
		    	{
		    	ExtDesk_Compact_PropertyGrid propertygrid = new ExtDesk_Compact_PropertyGrid (context, (ExtDesk_Form)TopLevelControl, this);
		    	propertygrid.LaunchAsModalDialog ();
		    	propertygrid.FreeResources ();
		    	}

		/// <summary>
		/// Runs only in owner-draw modes. Index -1 draws the current Text shifted by the image
		/// width. Items with an ImageIndex draw the image and then the text beside it. Items
		/// without one are indented by the image width only when the list holds images, so texts
		/// line up. Non-selectable items use DisabledBrushColor. The base call comes last so
		/// attached DrawItem handlers still run.
		/// </summary>
		protected override void OnDrawItem (System.Windows.Forms.DrawItemEventArgs drawitemeventargs)
		    	{
		    	Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnDrawItem"));

		    	drawitemeventargs.DrawBackground ();
		    	drawitemeventargs.DrawFocusRectangle ();

		    	if (drawitemeventargs.Index < 0)
		        	drawitemeventargs.Graphics.DrawString (Text, drawitemeventargs.Font, new SolidBrush (drawitemeventargs.ForeColor), drawitemeventargs.Bounds.Left + ImageList.ImageSize.Width, drawitemeventargs.Bounds.Top);
		    	else if (Items [drawitemeventargs.Index] is ExtDesk_ListBoxItem)
		        	{
		        	ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem)Items [ drawitemeventargs.Index ];

		        	if (item.ImageIndex != -1)
		           		{
		            		// The image is drawn 1 pixel right of the bounds and 3 pixels above
		            		// their top.
		            		ImageList.Draw (drawitemeventargs.Graphics, drawitemeventargs.Bounds.Left + 1, drawitemeventargs.Bounds.Top - 3, item.ImageIndex);
		            		drawitemeventargs.Graphics.DrawString (item.Text, drawitemeventargs.Font, new SolidBrush (drawitemeventargs.ForeColor), drawitemeventargs.Bounds.Left + ImageList.ImageSize.Width + 1, drawitemeventargs.Bounds.Top);
		            		}
		        	else if (ImageList.Images.Count == 0)
		           		{
		            		if (item.Selectable == true)
		                		drawitemeventargs.Graphics.DrawString (item.Text, drawitemeventargs.Font, new SolidBrush (drawitemeventargs.ForeColor), drawitemeventargs.Bounds.Left + 1, drawitemeventargs.Bounds.Top);
		           		else
		                		drawitemeventargs.Graphics.DrawString (item.Text, drawitemeventargs.Font, DisabledBrushColor, drawitemeventargs.Bounds.Left + 1, drawitemeventargs.Bounds.Top);
		           		}
		        	else
		           		{
		            		if (item.Selectable == true)
		                		drawitemeventargs.Graphics.DrawString (item.Text, drawitemeventargs.Font, new SolidBrush (drawitemeventargs.ForeColor), drawitemeventargs.Bounds.Left + ImageList.ImageSize.Width + 1, drawitemeventargs.Bounds.Top);
		           		else
		                		drawitemeventargs.Graphics.DrawString (item.Text, drawitemeventargs.Font, DisabledBrushColor, drawitemeventargs.Bounds.Left + ImageList.ImageSize.Width + 1, drawitemeventargs.Bounds.Top);
		            		}
		        	}

		    	base.OnDrawItem (drawitemeventargs);
		    	}

		/// <summary>
		/// The label's font reflects focus: updated on enter here and on leave in OnLeave.
		/// </summary>
		protected override void OnEnter (EventArgs eventargs)
			{
		    	base.OnEnter (eventargs);

		    	if (ctlLabel != null)
		        	ctlLabel.UpdateFontOnEnter ();
		    	}

		/// <summary>
		/// Lets ASCII digits and backspace (char 8) through and blocks every other character,
		/// including minus and the decimal point.
		/// </summary>
		public void OnKeyPress_NumericOnly (object sender, KeyPressEventArgs keypresseventargs)
		    	{
		    	// Allow Digits.

		    	if ((keypresseventargs.KeyChar >= '0') && (keypresseventargs.KeyChar <= '9'))
		        	{
		        	keypresseventargs.Handled = false;
		        	return;
		        	}

		    	// Allow BackSpace.

		    	if (keypresseventargs.KeyChar == 8)
		        	{
		        	keypresseventargs.Handled = false;
		        	return;
		        	}

		    	// Block all other keys.
		    
		    	keypresseventargs.Handled = true;
		    	}

         /// <summary>
         /// Upper-cases ASCII a to z as typed; other characters pass through unchanged.
         /// </summary>
         public void OnKeyPress_TranslateUpper (object sender, KeyPressEventArgs keypresseventargs)
		    	{
		    	if ((keypresseventargs.KeyChar >= 'a') && (keypresseventargs.KeyChar <= 'z'))
		        	keypresseventargs.KeyChar = Char.ToUpper (keypresseventargs.KeyChar);
		    	}

		protected override void OnLeave (EventArgs eventargs)
			{
		    	base.OnLeave (eventargs);

		    	if (ctlLabel != null)
		        	ctlLabel.UpdateFontOnLeave ();
		    	}

		/// <summary>
		/// Keeps the read-only text box showing the current Text; errors are always reported, with
		/// no shutdown rethrow.
		/// </summary>
		public void OnSelectedIndexChanged (object sender, EventArgs eventargs)
		    	{
		    	try
		        	{
		        	if (ctlTextBox != null)
		           		ctlTextBox.Text = Text;
			 	}
		    	catch (Exception e)
		        	{
			 	ExtCore_Util.ProcessException_Core (context, e);
			 	}
		    	}

		public void OnTextChanged (object sender, EventArgs eventargs)
		    	{
		    	if (ctlTextBox != null)
		        	ctlTextBox.Text = Text;
		    	}

		/// <summary>
		/// Marks the nearest top-level panel form as changed, or the top-level form when there is
		/// no panel. It does nothing while that container is initializing, or when neither exists.
		/// For bound controls (dobj set) it also flags a bound change and calls
		/// BoundControlTextChanged.
		/// </summary>
		public void OnTextChanged_Layout (System.Object sender, EventArgs evArgs)
		    	{
		    	ExtDesk_Panel_Form panelform = GetTopLevelPanel ();

		    	if (panelform == null)
		        	{
					ExtDesk_Form form = GetTopLevelForm();

					if (form == null)
		        		return;

					if (form.Initializing == true)
						return;

					form.ControlsUpdated = true;
	
					if (dobj != null)
						{
						form.BoundControlsUpdated = true;
						form.BoundControlTextChanged();
						}
		         		}
		    	else
		        	{
					if (panelform.Initializing == true)
						return;
					panelform.ControlsUpdated = true;
	
					if (dobj != null)
						{
						panelform.BoundControlsUpdated = true;
						panelform.BoundControlTextChanged();
						}
		        	}
		    	}

		/// <summary>
		/// Switches to an editable DropDown with suggest-append completion drawn from the item
		/// list, optionally appends listStrings through Add(string), marks the control string-bound
		/// and reveals the editing menu items. The menu items must already exist, which
		/// CompleteInitialization ensures.
		/// </summary>
		public void PrepareAutoFill (List<string> listStrings)
		    	{
		    	DropDownStyle = ComboBoxStyle.DropDown;
		    	AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		    	AutoCompleteSource = AutoCompleteSource.ListItems;

		    	if (listStrings != null)
			    	{
		    		BeginUpdate ();

					string strCompany;

					for (int intIndex = 0; intIndex < listStrings.Count;  intIndex++)
		        			{
						strCompany = listStrings [intIndex];

						Add (strCompany);
			 			}

					EndUpdate ();
			    	}

			BoundAsString = true;

		    	menuitemPropertiesDelete.Visible = true;
		    	menuitemPropertiesSelectAll.Visible = true;
		    	menuitemPropertiesCopy.Visible = true;
		    	menuitemPropertiesCut.Visible = true;
		    	menuitemPropertiesPaste.Visible = true;
		    	}

		/// <summary>
		/// Attaches OnKeyPress_TranslateUpper through RegisterKeyPress so typed codes come out
		/// upper-case, matching the added items.
		/// </summary>
		public void PrepareForCountrySelection ()
			{
			Add ("CA");
			Add ("US");
			Add ("IE");			//ireland

		    	PrepareAutoFill (null);
		    	this.RegisterKeyPress (OnKeyPress_TranslateUpper);
			BoundAsString = true;
			}

		public void PrepareForOfficeSoughtSelection (int intNationID, int intStateID)
		    	{
	   		}

		/// <summary>
		/// Adds the thirteen two-letter province and territory codes, then applies the same
		/// autofill and upper-casing setup as the country list.
		/// </summary>
		public void PrepareForProvinceSelection ()
			{
			Add ("AB");	//Alberta
			Add ("BC");	//British Columbia
			Add ("MB");	//Manitoba
			Add ("NB");		//New Brunswick
			Add ("NL");	//Newfoundland and Labrador
			Add ("NT");	//Northwest Territories
			Add ("NS");	//Nova Scotia
			Add ("NU");	//Nunavut
			Add ("ON");	//Ontario
			Add ("PE");	//Prince Edward Island
			Add ("QC");	//Quebec
			Add ("SK");	//Saskatchewan
			Add ("YT");	//Yukon

		    	PrepareAutoFill (null);
		    	this.RegisterKeyPress (OnKeyPress_TranslateUpper);
			BoundAsString = true;
		    	}

		/// <summary>
		/// Upper-cases the country code first, so "ca" loads provinces; "US" or "" loads the state
		/// list; any other code only makes the box editable with no items. A null code throws at
		/// ToUpper.
		/// </summary>
		public void PrepareForStateSelection (string strCode)
		    	{
		    	strCode = strCode.ToUpper ();

		    	switch (strCode)
		        	{
				case "CA":
					PrepareForProvinceSelection ();
					break;

				case "US":
				case "":
					PrepareForStateSelection ();
					break;

		        	default:
				    	DropDownStyle = ComboBoxStyle.DropDown;
					break;
		        	}
		    	}

		/// <summary>
		/// Adds the 50 state codes followed by 12 more, inside BeginUpdate and EndUpdate so the
		/// list redraws once, then applies the autofill and upper-casing setup.
		/// </summary>
		public void PrepareForStateSelection ()
			{
		    	BeginUpdate ();
			Add ("AK");
			Add ("AL");
			Add ("AR");
			Add ("AZ");
			Add ("CA");
			Add ("CO");
			Add ("CT");
			Add ("DE");
			Add ("FL");
			Add ("GA");
			Add ("HI");
			Add ("IA");
			Add ("ID");
			Add ("IL");
			Add ("IN");
			Add ("KS");
			Add ("KY");
			Add ("LA");
			Add ("MA");
			Add ("MD");
			Add ("ME");
			Add ("MI");
			Add ("MN");
			Add ("MO");
			Add ("MS");
			Add ("MT");
			Add ("NC");
			Add ("ND");
			Add ("NE");
			Add ("NH");
			Add ("NJ");
			Add ("NM");
			Add ("NV");
			Add ("NY");
			Add ("OH");
			Add ("OK");
			Add ("OR");
			Add ("PA");
			Add ("RI");
			Add ("SC");
			Add ("SD");
			Add ("TN");
			Add ("TX");
			Add ("UT");
			Add ("VA");
			Add ("VT");
			Add ("WA");
			Add ("WI");
			Add ("WV");
			Add ("WY");
			Add ("DC");	//District Of Columbia
			Add ("AS");	//American Samoa
			Add ("GU");	//Guam
			Add ("MP");	//Northern Mariana Islands
			Add ("PR");	//Puerto Rico
			Add ("VI");	//Virgin Islands
			Add ("FM");	//Micronesia
			Add ("MH");	//Marshall Islands
			Add ("PW");	//Palau
			Add ("AA");	//Armed Forces Americas
			Add ("AE");	//Armed Forces Europe
			Add ("AP");	//Armed Forces Pacific

		    	EndUpdate ();

		    	PrepareAutoFill (null);
		    	this.RegisterKeyPress (OnKeyPress_TranslateUpper);
			BoundAsString = true;
			}

		/// <summary>
		/// Return raises OnKeyPressEnterKey before the base handling, and the key still goes to the
		/// base afterwards. If anything throws, the exception is reported through ProcessException
		/// rather than the _Core variant, and true is returned, marking the key as handled.
		/// </summary>
		protected override bool ProcessCmdKey (ref Message message, Keys keyData)
		    	{
		    	try
		        	{
		        	if (keyData == Keys.Return)
		           		{
		            		if (OnKeyPressEnterKey != null)
				    		OnKeyPressEnterKey (this, new EventArgs ());

		            		return base.ProcessCmdKey (ref message, keyData);
		            		}

		        	else
		            		return base.ProcessCmdKey (ref message, keyData);
		        	}

		    	catch (System.Exception e)
		        	{
		        	if (context.global.ShutdownRequested_UnableToReconnect == true)
		            		throw;

		        	ExtCore_Util.ProcessException (context, e);
		        	}

		    	return true;
		    	}

		/// <summary>
		/// Handlers accumulate in EventHandler_EnterKey and the wrapper is attached only on the
		/// first call; registering A and then B runs A and then B on each Enter.
		/// </summary>
		public void RegisterEnterKey (EventHandler eventhandler)
		    	{
		    	EventHandler_EnterKey = (EventHandler)Delegate.Combine (EventHandler_EnterKey, eventhandler);

		    	if (HandlerActive_EnterKey == true)
		        	return;

		    	OnKeyPressEnterKey += WrapOnEnterKey;
		    	HandlerActive_EnterKey = true;
		    	}

		/// <summary>
		/// Only one paste handler is allowed: a second registration throws, so Combine here always
		/// starts from null.
		/// </summary>
		public void RegisterPaste (EventHandler eventhandler)
		    	{
		    	if (EventHandler_Paste != null)
		        	throw new ExtCore_Exception (null);
		    
		    	EventHandler_Paste = (EventHandler)Delegate.Combine (EventHandler_Paste, eventhandler);
		    	}
	
		/// <summary>
		/// Handlers chain in registration order, and the wrapper is attached to the base event only
		/// on the first call.
		/// </summary>
		public void RegisterSelectedIndexChanged (System.EventHandler eventhandler)
		    	{
		    	EventHandler_SelectedIndexChanged = (EventHandler)Delegate.Combine (EventHandler_SelectedIndexChanged, eventhandler);

		    	if (HandlerActive_SelectedIndexChanged == true)
		        	return;

		    	SelectedIndexChanged += WrapOnSelectedIndexChanged;
		    	HandlerActive_SelectedIndexChanged = true;
		    	}

		/// <summary>
		/// Removes by position; the remaining items keep their IDs.
		/// </summary>
		public new void RemoveAt (int intIndex)
			{
		    	Items.RemoveAt (intIndex);
		    	}	

		/// <summary>
		/// Exact, case-sensitive match; only the first item with that code is removed, and an
		/// unknown code is ignored.
		/// </summary>
		public void RemoveItem_Code (string strCode)
		    	{
			int intIndex = FindIndex_Code (strCode);

			if (intIndex == -1)
			    return;

			RemoveAt (intIndex);
			}

		public void RemoveItem_Id (int intId)
		    	{
			int intIndex = FindIndex_Id (intId);

			if (intIndex == -1)
			    return;

			RemoveAt (intIndex);
			}

		/// <summary>
		/// Assigns only when the text differs from the snapshot.
		/// </summary>
		public void Restore ()
			{
			if (Text != Checkpoint_Text)
				Text = Checkpoint_Text;
		   	}

		/// <summary>
		/// The flag silences only this class's wrappers; the base events still fire. It is reset to
		/// false in finally whatever its earlier value, so a call nested inside another skip ends
		/// that skip early.
		/// </summary>
		public void Restore_WithoutFiringEvents ()
		    	{
		    	Extension.SkipEventProcessing = true;

		    	try
		        	{
		        	Restore ();
		        	}
		    	finally
		        	{
		        	Extension.SkipEventProcessing = false;
		        	}
		    	}

		/// <summary>
		/// Covers the label but not the read-only text box.
		/// </summary>
		public void SetEnabled (bool flgEnabled)
		    	{
			Enabled = flgEnabled;

		    	if (ctlLabel != null)
				ctlLabel.Enabled = flgEnabled;
		    	}

		/// <summary>
		/// Enables this control only while the other combo has a selection.
		/// </summary>
		public void SetEnabledBasedUpon (ExtDesk_ComboBox combobox)
		    	{
		    	if (combobox.SelectedIndex == -1)
		        	Enabled = false;
		    	else
		        	Enabled = true;
		    	}

		/// <summary>
		/// An unknown code yields -1 and clears the selection, and assignment happens only on a
		/// change. Unlike SetIndex_Id, this does not copy Text into the read-only text box.
		/// </summary>
		public void SetIndex_Code (string strCode, bool flgIgnoreCase = false)
		    	{
		    	int intIndex = FindIndex_Code (strCode, flgIgnoreCase);

		    	if (SelectedIndex != intIndex)
		        	SelectedIndex = intIndex;
		    	}

		/// <summary>
		/// An ID not in the list clears the selection (-1). In read-only mode the visible text box
		/// is refreshed directly so it shows the new selection.
		/// </summary>
		public void SetIndex_Id (int intId)
		    	{
		    	SelectedIndex = FindIndex_Id (intId);

		    	if (ReadOnly == true)
		        	ctlTextBox.Text = Text;
		    	}

		/// <summary>
		/// Same as SetIndex_Id, but the skip flag is held during the change and reset to false in
		/// finally.
		/// </summary>
		public void SetIndex_Id_WithoutFiringEvents (int intId)
		    	{
		    	Extension.SkipEventProcessing = true;
	
		    	try
		        	{		
		        	SelectedIndex = FindIndex_Id (intId);

		        	if (ReadOnly == true)
		           		ctlTextBox.Text = Text;
		        	}
		    	finally
		        	{
		        	Extension.SkipEventProcessing = false;
		        	}
		    	}

		public void SetIndex_Registry (int intKey)
			{
			SetIndex_Registry (0, intKey);
			}

		public void SetIndex_Registry (int intKeyGroup, int intKey)
			{
			SetIndex_Registry (intKeyGroup, intKey, 0);
			}

		/// <summary>
		/// Reads an integer through GetSqlRegistryInt with intDefault passed along, then selects
		/// the item whose ID equals it; the shorter overloads pass key group 0 and default 0.
		/// </summary>
		public void SetIndex_Registry (int intKeyGroup, int intKey, int intDefault)
			{
			int intId = context.global.GetSqlRegistryInt (null, intKeyGroup, intKey, intDefault);
			SetIndex_Id (intId);
			}

		/// <summary>
		/// Text not found gives -1 and clears the selection.
		/// </summary>
		public void SetIndex_Text (string strText)
			{
			SelectedIndex = FindIndex_Text (strText);
			}

		/// <summary>
		/// Selects by position rather than by ID, with the skip flag held and then reset to false.
		/// </summary>
		public new void SetIndex_WithoutFiringEvents (int intIndex)
		    	{
		    	Extension.SkipEventProcessing = true;
	
		    	try
		        	{			
		        	SelectedIndex = intIndex;
	
		        	if (ReadOnly == true)
		           		ctlTextBox.Text = Text;
		        	}
		    	finally
		        	{
		        	Extension.SkipEventProcessing = false;
		        	}
		    	}

		/// <summary>
		/// Each call builds a new menu and replaces the stored menu-item references.
		/// </summary>
		public void SetupContextMenu ()
		    	{
		    	ExtDesk_ContextMenuStrip contextmenustrip = CreateContextMenuStrip ();
		    	this.SetContextMenuStrip (contextmenustrip);
		    	}

		public void SetVisible (bool flgVisible)
		    	{
			Visible = flgVisible;

			if (ctlLabel != null)
				ctlLabel.Visible = flgVisible;
		    	}

		/// <summary>
		/// Both controls then hold the same label, so either one can show, hide or enable it.
		/// </summary>
		public void ShareLabel (ExtDesk_TextBox textbox)
		    	{
		    	ctlLabel = textbox.ctlLabel;
		    	}

		public void ShareLabel (ExtDesk_ComboBox combobox)
		    	{
		    	ctlLabel = combobox.ctlLabel;
		    	}

		public void ShowControl ()
		    	{
		    	if (ctlLabel != null)
		        	ctlLabel.Visible = true;

		    	Visible = true;
		    	}

		/// <summary>
		/// Stacks controls vertically: label and combo share the top y, and the cursor advances by
		/// this control's height, so inty 40 with Height 21 leaves inty 61.
		/// </summary>
		public void ShowControl (ref int inty)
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

		/// <summary>
		/// Runs the chained Enter handlers unless the skip flag is set; exceptions go to
		/// ProcessException_Core except during a shutdown.
		/// </summary>
		public void WrapOnEnterKey (System.Object sender, EventArgs eventargs)
			{
		    	if (Extension.SkipEventProcessing == true)
		        	return;

		    	try
		        	{
				if (EventHandler_EnterKey != null)
			    		EventHandler_EnterKey (sender, eventargs);
			 	}
		    	catch (Exception e)
		        	{
			 	if (context.global.ShutdownRequested_UnableToReconnect == true)
			     		throw;

			 	ExtCore_Util.ProcessException_Core (context, e);
			 	}
			}

		/// <summary>
		/// Returns at once when the skip flag is set, and guards against re-entry: if a user
		/// handler changes the selection, the nested event returns at the Processing check. After
		/// the handlers it refreshes the read-only text box. Processing is cleared in finally, so
		/// an exception does not leave later selection changes ignored.
		/// </summary>
		public void WrapOnSelectedIndexChanged (System.Object sender, EventArgs eventargs)
			{
		    	if (Extension.SkipEventProcessing == true)
		        	return;

		    	if (Extension.Processing == true)
		        	return;

		    	Extension.Processing = true;

		    	try
		        	{
				if (EventHandler_SelectedIndexChanged != null)
			    		EventHandler_SelectedIndexChanged (sender, eventargs);

		        	if (ctlTextBox != null)
		           		ctlTextBox.Text = Text;
			 	}
		    	catch (Exception e)
		        	{
			 	if (context.global.ShutdownRequested_UnableToReconnect == true)
			     		throw;

			 	ExtCore_Util.ProcessException (context, e);
			 	}
		     	finally
		        	{
		        	Extension.Processing = false;
		        	}
				}
	    	}
	}
