using ExtCore;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
	/// <summary>
	/// Line control and the text box family of the layout: NewLine ends the current row, the
	/// CreateTextBox overloads place a labelled text box at the cursor (bound to a descriptor when
	/// one is given), and the small creators place tab controls, tree views, splitters, separators
	/// and the spin progress.
	/// </summary>
	public partial class ExtDesk_Layout
	{
		/// <summary>The form the layout builds in (given to the constructor).</summary>
		public ExtDesk_Form form { get; set; }

		/// <summary>
		/// The descriptor named strName of the layout's table, or null.
		/// </summary>
		public ExtCore_DescObj GetDescriptor(string strName)
		{
			if (sqltable == null)
			{
				return null;
			}
			return sqltable.FindDescriptor(strName);
		}

		// ----- rows and columns

		/// <summary>
		/// Moves the cursor to the start of the next row: back to the left margin (indented by the
		/// indent level), down by the tallest control of the row plus the vertical pad.
		/// </summary>
		public void NewLine()
		{
			NewLine(intRowHeight);
		}

		public void NewLine(int intHeight)
		{
			x = xLeftMargin + (intIndentLevel * intIndent);
			y += intHeight + intPadVertical;
			intRowHeight = 0;
		}

		/// <summary>
		/// Like NewLine, but moves down by half a row.
		/// </summary>
		public void NewHalfLine()
		{
			x = xLeftMargin + (intIndentLevel * intIndent);
			y += (intRowHeight + intPadVertical) / 2;
			intRowHeight = 0;
		}

		/// <summary>
		/// Moves the cursor right by intWidth pixels within the row.
		/// </summary>
		public void IncrCol(int intWidth)
		{
			x += intWidth;
		}

		// ----- text boxes

		public ExtDesk_TextBox CreateTextBox(string strLabel)
		{
			return CreateTextBox(strLabel, 100, 32767, true);
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int intWidth)
		{
			return CreateTextBox(strLabel, intWidth, 32767, true);
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int intWidth, int intMaxLength)
		{
			return CreateTextBox(strLabel, intWidth, intMaxLength, true);
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int intWidth, int intMaxLength, bool flgNewL)
		{
			return CreateTextBox(strLabel, -1, intWidth, 0, intMaxLength, flgNewL);
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int intWidth, int intMaxLength, bool flgNewL, int intHeight, int intLabelLength)
		{
			return CreateTextBox(strLabel, intLabelLength == 0 ? -1 : intLabelLength, intWidth, intHeight, intMaxLength, flgNewL);
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int IntLabelLength, int intWidth, int intMaxLength)
		{
			return CreateTextBox(strLabel, IntLabelLength, intWidth, 0, intMaxLength, true);
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int IntLabelLength, int intWidth, int intMaxLength, bool flgNewL)
		{
			return CreateTextBox(strLabel, IntLabelLength, intWidth, 0, intMaxLength, flgNewL);
		}

		/// <summary>
		/// The full form: a label intLabelLength wide (-1: the layout's label width), then a text box
		/// intWidth wide; a height above a single line makes it a multi-line box.
		/// </summary>
		public ExtDesk_TextBox CreateTextBox(string strLabel, int IntLabelLength, int intWidth, int intHeight, int intMaxLength, bool flgNewL)
		{
			ExtDesk_TextBox textbox = new ExtDesk_TextBox(context);
			VerifyReady("textbox");

			if (intIndentLevel != 0)
			{
				int intTemp = xLeftMargin + (intIndentLevel * intIndent);
				if (intTemp > x)
				{
					x = intTemp;
				}
			}

			if ((!HideMode) && (strLabel != null))
			{
				strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
				textbox.ctlLabel = (IntLabelLength < 0) ? CreateLabel(strLabel) : CreateLabel(strLabel, IntLabelLength);
				if (context.@global.RightJustifyLabels)
				{
					textbox.ctlLabel.TextAlign = ContentAlignment.TopRight;
				}
				textbox.ctlLabel.AssociateControl(textbox);
			}

			textbox.Left = x;
			textbox.Top = y;
			textbox.Width = intWidth;
			if (intMaxLength > 0)
			{
				textbox.MaxLength = intMaxLength;
			}
			if (intHeight > textbox.Height)
			{
				textbox.Multiline = true;
				textbox.WordWrap = true;
				textbox.ScrollBars = ScrollBars.Vertical;
				textbox.Height = intHeight;
			}

			AddControl(textbox);

			if (HideMode)
			{
				textbox.Left = 0;
				textbox.Top = 0;
				textbox.Visible = false;
				return textbox;
			}

			if (textbox.Height > intRowHeight)
			{
				intRowHeight = textbox.Height;
			}

			x += (textbox.Width + 1);

			if (DisplayOnly)
			{
				textbox.ReadOnly = true;
			}

			textbox.EventHandler_Activity = EventHandler_Activity;

			AdjBlockSize(textbox, 0, 0);

			if (flgNewL)
			{
				NewLine();
			}

			if (EventHandler_ActivatePage != null)
			{
				textbox.RegisterTextChanged(EventHandler_ActivatePage);
			}

			return textbox;
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int intWidth, ExtCore_DescObj descobj)
		{
			return CreateTextBox(strLabel, intWidth, descobj, true, 0, 0);
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL)
		{
			return CreateTextBox(strLabel, intWidth, descobj, flgNewL, 0, 0);
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int intWidth, ExtCore_DescObj descobj, EventHandler eventhandler)
		{
			return CreateTextBox(strLabel, intWidth, descobj, true, eventhandler);
		}

		public ExtDesk_TextBox CreateTextBox(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL, EventHandler eventhandler)
		{
			ExtDesk_TextBox textbox = CreateTextBox(strLabel, intWidth, descobj, flgNewL, 0, 0);
			if (eventhandler != null)
			{
				textbox.RegisterTextChanged(eventhandler);
			}
			return textbox;
		}

		/// <summary>
		/// A text box bound to descobj: it shows the descriptor's value, takes its length as the
		/// maximum when intMaxLength is 0, and marks the form updated when edited. intHeight above a
		/// single line gives a multi-line box.
		/// </summary>
		public ExtDesk_TextBox CreateTextBox(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL, int intHeight, int intMaxLength = 0)
		{
			if (intMaxLength == 0 && descobj is ExtCore_DescString)
			{
				intMaxLength = ((ExtCore_DescString)descobj).MaxLength;
			}
			ExtDesk_TextBox textbox = CreateTextBox(strLabel, -1, intWidth, intHeight, intMaxLength, flgNewL);
			textbox.dobj = descobj;
			int intFormat;
			textbox.Text = descobj.GetDataAsString(out intFormat);
			textbox.SaveUndoText();
			textbox.RegisterTextChanged(textbox.OnTextChanged_Layout);
			descobj.Bind();
			return textbox;
		}

		public ExtDesk_TextBox CreateTextBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, int intMaxLength)
		{
			return SetSmartLabel(CreateTextBox(smartLabel.Label, intWidth, intMaxLength), smartLabel);
		}

		public ExtDesk_TextBox CreateTextBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, int intMaxLength, bool flgNewL)
		{
			return SetSmartLabel(CreateTextBox(smartLabel.Label, intWidth, intMaxLength, flgNewL), smartLabel);
		}

		public ExtDesk_TextBox CreateTextBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, ExtCore_DescObj descobj)
		{
			return SetSmartLabel(CreateTextBox(smartLabel.Label, intWidth, descobj), smartLabel);
		}

		public ExtDesk_TextBox CreateTextBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL)
		{
			return SetSmartLabel(CreateTextBox(smartLabel.Label, intWidth, descobj, flgNewL), smartLabel);
		}

		private ExtDesk_TextBox SetSmartLabel(ExtDesk_TextBox textbox, ExtCore_SmartLabel smartLabel)
		{
			if (textbox.ctlLabel == null)
			{
				return textbox;
			}
			textbox.ctlLabel.SmartLabel = smartLabel;
			if (smartLabel.IsEditable)
			{
				textbox.ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...", null, textbox.ctlLabel.OnClickRenameSmartLabel);
			}
			return textbox;
		}

		/// <summary>
		/// A bound text box whose label is a link that opens the box's text as a web address.
		/// </summary>
		public ExtDesk_TextBox CreateTextBox_Url(string strLabel, int intWidth, ExtCore_DescObj descobj)
		{
			ExtDesk_TextBox textbox = CreateTextBox(strLabel, intWidth, descobj);
			if (textbox.ctlLabel != null)
			{
				textbox.ctlLabel.ForeColor = Color.Blue;
				textbox.ctlLabel.Cursor = Cursors.Hand;
				textbox.ctlLabel.Click += (sender, eventargs) =>
				{
					string strUrl = textbox.Text.Trim();
					if (strUrl == "") return;
					if (!strUrl.Contains("://")) strUrl = "http://" + strUrl;
					System.Diagnostics.Process.Start(strUrl);
				};
			}
			return textbox;
		}

		/// <summary>
		/// A bound text box whose label is a link that starts an e-mail to the box's address.
		/// </summary>
		public ExtDesk_TextBox CreateTextBox_MailTo(string strLabel, int intWidth, ExtCore_DescObj descobj)
		{
			ExtDesk_TextBox textbox = CreateTextBox(strLabel, intWidth, descobj);
			if (textbox.ctlLabel != null)
			{
				textbox.ctlLabel.ForeColor = Color.Blue;
				textbox.ctlLabel.Cursor = Cursors.Hand;
				textbox.ctlLabel.Click += (sender, eventargs) =>
				{
					string strAddress = textbox.Text.Trim();
					if (strAddress == "") return;
					System.Diagnostics.Process.Start("mailto:" + strAddress);
				};
			}
			return textbox;
		}

		/// <summary>
		/// A bound text box whose label is a link: a click on it runs the handler given (the card
		/// sends the e-mail itself). flgNewL as for CreateTextBox.
		/// </summary>
		public ExtDesk_TextBox CreateTextBox_MailTo(string strLabel, int intWidth, ExtCore_DescObj descobj, AsyncLinkLabelLinkClickedEventHandler asynclinklabellinkclickedeventhandler, bool flgNewL)
		{
			ExtDesk_TextBox textbox = CreateTextBox(strLabel, intWidth, descobj, flgNewL);
			if (textbox.ctlLabel != null && asynclinklabellinkclickedeventhandler != null)
			{
				textbox.ctlLabel.ForeColor = Color.Blue;
				textbox.ctlLabel.Cursor = Cursors.Hand;
				textbox.ctlLabel.Click += async (sender, eventargs) =>
				{
					await asynclinklabellinkclickedeventhandler(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
				};
			}
			return textbox;
		}

		// ----- other controls

		public ExtDesk_Ctl_SpinProgress CreateSpinProgress()
		{
			ExtDesk_Ctl_SpinProgress spinprogress = new ExtDesk_Ctl_SpinProgress(context);
			VerifyReady("spinprogress");
			spinprogress.Left = x;
			spinprogress.Top = y;
			AddControl(spinprogress);
			ctlSpinProgress = spinprogress;
			if (spinprogress.Height > intRowHeight)
			{
				intRowHeight = spinprogress.Height;
			}
			x += spinprogress.Width + 1;
			AdjBlockSize(spinprogress, 0, 0);
			return spinprogress;
		}

		public ExtDesk_Splitter CreateSplitter()
		{
			return CreateSplitter(false);
		}

		/// <summary>
		/// A splitter docked to the top of the current container, under the controls placed before
		/// it.
		/// </summary>
		public ExtDesk_Splitter CreateSplitter(bool flgXPThemed)
		{
			ExtDesk_Splitter splitter = new ExtDesk_Splitter(context, flgXPThemed);
			splitter.Dock = DockStyle.Top;
			AddControl(splitter);
			return splitter;
		}

		public ExtDesk_TabControl CreateTabControl()
		{
			return CreateTabControl(Width - x, Height - y);
		}

		public ExtDesk_TabControl CreateTabControl(int intWidth, int intHeight)
		{
			ExtDesk_TabControl tabcontrol = new ExtDesk_TabControl(context);
			VerifyReady("tabcontrol");
			tabcontrol.Left = x;
			tabcontrol.Top = y;
			tabcontrol.Width = intWidth;
			tabcontrol.Height = intHeight;
			AddControl(tabcontrol);
			ctlTabControl = tabcontrol;
			if (tabcontrol.Height > intRowHeight)
			{
				intRowHeight = tabcontrol.Height;
			}
			x += tabcontrol.Width + 1;
			AdjBlockSize(tabcontrol, 0, 0);
			return tabcontrol;
		}

		public ExtDesk_TreeView CreateTreeView(int intWidth, int intHeight)
		{
			ExtDesk_TreeView treeview = new ExtDesk_TreeView(context);
			VerifyReady("treeview");
			treeview.Left = x;
			treeview.Top = y;
			treeview.Width = intWidth;
			treeview.Height = intHeight;
			AddControl(treeview);
			if (treeview.Height > intRowHeight)
			{
				intRowHeight = treeview.Height;
			}
			x += treeview.Width + 1;
			AdjBlockSize(treeview, 0, 0);
			return treeview;
		}

		/// <summary>
		/// A vertical line from the cursor down through the current row.
		/// </summary>
		public ExtDesk_VerticalSeparator CreateVerticalSeparator()
		{
			ExtDesk_VerticalSeparator separator = new ExtDesk_VerticalSeparator(context);
			separator.Left = x;
			separator.Top = y;
			separator.Width = 2;
			separator.Height = Math.Max(intRowHeight, 20);
			CtrlsCurrent.Add(separator);
			x += separator.Width + intColumnPad;
			return separator;
		}
			/// <summary>
		/// A tool strip panel named strName, intWidth wide, at the cursor; tool strips are joined to
		/// it by the caller.
		/// </summary>
		public ExtDesk_ToolStripPanel CreateToolStripPanel(string strName, int intWidth)
		{
			return CreateToolStripPanel(strName, intWidth, ExtDesk_ToolStripPanel.AssumedHeight_Static);
		}

		public ExtDesk_ToolStripPanel CreateToolStripPanel(string strName, int intWidth, int intHeight)
		{
			ExtDesk_ToolStripPanel toolstrippanel = new ExtDesk_ToolStripPanel(context);
			VerifyReady("toolstrippanel");
			toolstrippanel.Name = strName;
			toolstrippanel.Left = x;
			toolstrippanel.Top = y;
			toolstrippanel.Width = intWidth;
			toolstrippanel.Height = intHeight;
			AddControl(toolstrippanel);
			if (toolstrippanel.Height > intRowHeight)
			{
				intRowHeight = toolstrippanel.Height;
			}
			x += toolstrippanel.Width + 1;
			AdjBlockSize(toolstrippanel, 0, 0);
			return toolstrippanel;
		}

		public ExtDesk_ToolStrip CreateToolStrip()
		{
			return CreateToolStrip(null, 100);
		}

		/// <summary>
		/// A tool strip named strName, intWidth wide, at the cursor (outside any tool strip panel).
		/// </summary>
		public ExtDesk_ToolStrip CreateToolStrip(string strName, int intWidth)
		{
			ExtDesk_ToolStrip toolstrip = new ExtDesk_ToolStrip(context);
			VerifyReady("toolstrip");
			toolstrip.Name = strName;
			toolstrip.Dock = DockStyle.None;
			toolstrip.GripStyle = ToolStripGripStyle.Hidden;
			toolstrip.Left = x;
			toolstrip.Top = y;
			toolstrip.Width = intWidth;
			AddControl(toolstrip);
			if (toolstrip.Height > intRowHeight)
			{
				intRowHeight = toolstrip.Height;
			}
			x += toolstrip.Width + 1;
			AdjBlockSize(toolstrip, 0, 0);
			return toolstrip;
		}
			/// <summary>
		/// A web browser intWidth by intHeight at the cursor; once it is initialized it goes to
		/// strUrl, when one is given.
		/// </summary>
		public async System.Threading.Tasks.Task<ExtDesk_WebBrowser> CreateWebBrowserAsync(int intWidth, int intHeight, string strUrl = null)
		{
			ExtDesk_WebBrowser webbrowser = await ExtDesk_WebBrowser.GetWebBrowser(context);
			VerifyReady("webbrowser");
			webbrowser.Left = x;
			webbrowser.Top = y;
			webbrowser.Width = intWidth;
			webbrowser.Height = intHeight;
			AddControl(webbrowser);
			ctlWebBrowser = webbrowser;
			if (webbrowser.Height > intRowHeight)
			{
				intRowHeight = webbrowser.Height;
			}
			x += webbrowser.Width + 1;
			AdjBlockSize(webbrowser, 0, 0);
			await webbrowser.InitializeAsync();
			if (strUrl != null)
			{
				webbrowser.Navigate(strUrl);
			}
			return webbrowser;
		}
	}
}
