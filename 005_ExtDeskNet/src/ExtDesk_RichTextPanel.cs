using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
	{
	// ExtDesk_RichTextPanel is a panel with a rich text box and a toolstrip, 
	// and normally will be used to display text from a rich text file.
	// 
	// The key variable is richtextbox.  
	// To access the text, use the Text property of this object.
	public class ExtDesk_RichTextPanel : ExtDesk_Panel_Form
		{
		/// <summary>
		/// Saved dashboards record this widget under this name, so changing it stops widgets saved
		/// under the old name from being matched.
		/// </summary>
		public const string SerializationName = "Ext._TY013146";
		/// <summary>
		/// DeserializeProperties reads the text back under this element name, so changing it loses
		/// text saved under the old name.
		/// </summary>
		public const string SerializationName_Text = "_QD124620";
		public bool CopyButtonOnly { get; set; }
		public ExtDesk_RichTextBox richtextbox { get; set; }
		private ExtDesk_ToolStripButton ToolStripButtonCopy { get; set; }
		private ExtDesk_ToolStripButton ToolStripButtonCut { get; set; }
		private ExtDesk_ToolStripButton ToolStripButtonPaste { get; set; }
		private ExtDesk_ToolStripButton ToolStripButtonPrint { get; set; }
		private ExtDesk_ToolStripButton ToolStripButtonRedo { get; set; }
		private ExtDesk_ToolStripButton ToolStripButtonSelectAll { get; set; }
		private ExtDesk_ToolStripButton ToolStripButtonSpellCheck { get; set; }
		private ExtDesk_ToolStripButton ToolStripButtonUndo { get; set; }
		private ExtDesk_ToolStripSeparator ToolStripSeparatorSpellCheck { get; set; }
		private ExtDesk_ToolStripSeparator ToolStripSeparatorUndoGroup { get; set; }

		//   If TRUE a ZOOM button is shown, along with handler. 
		//   If FALSE it is hidden.
		public bool ShowZoomButton { get; set; } = true;

		public ExtDesk_RichTextPanel(ExtCore_Context context) : base(context)
			{
			richtextbox = new ExtDesk_RichTextBox(context);
			Extension.SerializationName = SerializationName;

			this.ShowToolStrip = true;
			this.ShowControlPanel = false;
			}

		public override string Text
			{
			get
				{
				return richtextbox.Text;
				}
			set
				{
				richtextbox.Text = value;
				}
			}

		public void ClearUndo()
			{
			richtextbox.ClearUndo();
			}

		public override void DeserializeProperties(ExtDesk_Panel panelContainer,
				ExtCore_XmlElement xmlelementProperties)
			{
			// A missing text element gives an empty note rather than an error.
			Text = xmlelementProperties.GetChildString
				(SerializationName_Text, "");
			}

		public static async Task<ExtDesk_Panel_Form> GetDashboardInstance
				(ExtCore_Context context)
			{
			//    PrepareControls() is invoked through Prepare().
			ExtDesk_RichTextPanel panel = new ExtDesk_RichTextPanel(context)
				{

				Size = new Size(200, 104),
				};
			// Prepare builds the controls, calling PrepareControls and the toolstrip setup, so it
			// must run before the panel is shown.
			panel.Prepare();
			panel.SetWindowTitle("Notes");
			return panel;
			}

		public string GetText()
			{
			return Text;
			}

		public static void OnClick_CreateWidget(object sender, EventArgs evArgs)
			{
			// A widget can only be placed on an open dashboard's default pallette. Without one,
			// the user sees an error and nothing is created.
			if (sender.GetContext().GlobalDesk().DefaultPallette == null)
				{
				ExtDesk_Util.DisplayError("Please open a dashboard and then retry this operation.");
				return;
				}
			ExtDesk_RichTextPanel panel = new ExtDesk_RichTextPanel(sender.GetContext())
				{

				Size = new Size(200, 104),
				};
			panel.Prepare();

			ExtDesk_Panel_CollapseContainer widget = panel.GetCollapseContainer();
			widget.HeaderText = "Notepad";
			widget.PlaceOnDefaultPallette();
			widget.SetupContextMenu();
			}

		//  This is an override of ExtDesk_Panel_Form.PrepareControls.
		//  The reference to PrepareControls is in Prepare the parent
		//  that calls it.
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
			{
			richtextbox.Dock = DockStyle.Fill;
			panel.Controls.Add(richtextbox);
			}

		//   This is an override of ExtDesk_Panel_Form.PrepareToolStrip, which in turn
		//   is an override of ExtDesk_Panel.PrepareToolStrip.  
		//   The reference to PrepareToolStrip is in ExtDesk_Panel_Form.SetupFormOrControl,
		//   the parent that calls it.  In general, the client does not invoke this 
		//   function.  
		//
		//   This override does not apply to this class.
		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
			{
			;
			}

		//   This is an override of ExtDesk_Panel_Form.PrepareToolStrip_After.
		//   The reference to PrepareToolStrip_After is in ExtDesk_Panel_Form.
		//   SetupFormOrControl, the parent that calls it.  In general, the client 
		//   does not invoke this function.  

		//   When CopyButtonOnly is TRUE, only the copy button is shown.
		//   This is typically used to Copy a message for sending via email,
		//   etc. Otherwise, all buttons are shown, which is typically used as 
		//   a rtf editor.
		public override void PrepareToolStrip_After(ExtDesk_ToolStrip toolstrip)
			{
			// In copy-only mode, only ToolStripButtonCopy is assigned and the other button
			// properties stay null. SetReadOnly relies on this by returning early.
			if (CopyButtonOnly)
				{
				ToolStripButtonCopy = toolstrip.AddButton(null,
					"Copy text", ExtDesk_Icon.copy_clipboard16,
					richtextbox.OnClickCopy);
				}
			else
				{
				ToolStripButtonCut = toolstrip.AddButton(null,
					"Cut selected text.", ExtDesk_Icon.cut_clipboard16,
					richtextbox.OnClickCut);
				ToolStripButtonCopy = toolstrip.AddButton(null,
					"Copy selected text.  If nothing is selected, " +
					"entire contents are copied.",
					ExtDesk_Icon.copy_clipboard16,
					richtextbox.OnClickCopy);
				ToolStripButtonPaste = toolstrip.AddButton(null,
					"Paste clipboard contents.", ExtDesk_Icon.paste_clipboard16,
					richtextbox.OnClickPaste);
				ToolStripButtonSelectAll = toolstrip.AddButton(null,
					"Select all text.", ExtDesk_Icon.select_all_16,
					richtextbox.OnClickSelectAll);
				ToolStripSeparatorUndoGroup = toolstrip.AddSeparator();
				ToolStripButtonUndo = toolstrip.AddButton(null, "Undo most recent update.",
					ExtDesk_Icon.undo_square16, richtextbox.OnClickUndo);
				ToolStripButtonRedo = toolstrip.AddButton(null, "Redo most recent Undo operation.",
					ExtDesk_Icon.redo_square16, richtextbox.OnClickRedo);
				ToolStripSeparatorSpellCheck = toolstrip.AddSeparator();
				ToolStripButtonSpellCheck = toolstrip.AddButton(null, "Spell check.",
					ExtDesk_Icon.spell_check16, richtextbox.OnClickSpellCheck);

				toolstrip.AddSeparator();
				// The save button is not kept in a property, so SetReadOnly never hides it. It
				// stays usable while read-only, as do copy, select-all and print.
				toolstrip.AddButton(null, "Save to file.",
					ExtDesk_Icon.save_as_16, richtextbox.OnClick_SaveFile);
				ToolStripButtonPrint = toolstrip.AddButton(null, "Print.",
					ExtDesk_Icon.print16,
					richtextbox.ShowPrintDialog);

				// ShowZoomButton is read only here, so it must be set before the toolstrip is
				// prepared. It has no effect in copy-only mode.
				if (ShowZoomButton)
					{
					toolstrip.AddSeparator();
					toolstrip.AddButton(null,
							"Expand this list into a larger pop-up form",
							ExtDesk_Icon.search16, OnClickZoom);
					}
				}
			}

		public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
			{
			xmlwriter.WriteElementString(SerializationName_Text, Text);
			}

		//   The richtext.Modified field is an extra field that could be used
		//   when saving the file, for example, and a replace is done, the
		//   file name could be automatically incremented, the directory
		//   listing scanned, with the first available file being used for
		//   saving.
		public void SetModified()
			{
			// Modified is only ever set here, never cleared.
			richtextbox.Modified = true;
			}

		//   Switches the text between read-only and editable, hiding or
		//   showing the editing buttons accordingly.
		public void SetReadOnly(bool flgReadOnlyxxx)
			{
			// Call only after the toolstrip has been prepared. Before then the button properties
			// are null.
			if (flgReadOnlyxxx)
				{
				richtextbox.ReadOnly = true;
				if (CopyButtonOnly) { return; }
				ToolStripButtonCut.DisableHide();
				ToolStripButtonPaste.DisableHide();
				ToolStripSeparatorUndoGroup.Visible = false;
				ToolStripButtonUndo.DisableHide();
				ToolStripButtonRedo.DisableHide();
				ToolStripSeparatorSpellCheck.Visible = false;
				ToolStripButtonSpellCheck.DisableHide();
				return;
				}

			richtextbox.ReadOnly = false;
			if (CopyButtonOnly) { return; }
			ToolStripButtonCut.EnableShow();
			ToolStripButtonPaste.EnableShow();
			ToolStripSeparatorUndoGroup.Visible = true;
			ToolStripButtonUndo.EnableShow();
			ToolStripButtonRedo.EnableShow();
			ToolStripSeparatorSpellCheck.Visible = true;
			ToolStripButtonSpellCheck.EnableShow();
			}

		public void SetText(string strText)
			{
			Text = strText;
			}
		}
	}
