/*
 * Builds controls and flows them onto the layout from left to right, using a shared cursor made of
 * x, y and intRowHeight. The core builders place each control at the cursor and add it. They then
 * raise intRowHeight to the tallest control on the row, pass the control and its padding to
 * AdjBlockSize, move x past it and call NewLine when flgNewL is true. The many short overloads
 * only fill in defaults and lead into one or two core builders for each kind of control, while
 * overloads taking an ExtCore_Desc* object build the plain control first and then attach and bind
 * that object. The layout-wide DisplayOnly, HideMode and EventHandler_ActivatePage settings change
 * how controls are disabled, hidden or hooked as they are built.
 */
using ExtCore;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
	public partial class ExtDesk_Layout
	{
		/// <summary>
		/// Builds a button with an image and no text: CreateButton gets a null text, the cleanup
		/// icon is centred, and strHelp appears only as the tooltip.
		/// </summary>
		public ExtDesk_Button CreateButton_ClearAll(EventHandler eventhandler, string strHelp)
		{
			ExtDesk_Button ctlExtDesk_Button = CreateButton(null, 24, eventhandler);
			ctlExtDesk_Button.Image = ExtDesk_Icon.cleanup16;
			ctlExtDesk_Button.ImageAlign = ContentAlignment.MiddleCenter;
			ctlExtDesk_Button.SetToolTip(strHelp);
			return ctlExtDesk_Button;
		}

		/// <summary>
		/// Places a chart at the cursor without VerifyReady, DisplayOnly handling or a line break,
		/// so the next control lands on the same row, intChartPadHorizontal to the right of the
		/// chart.
		/// </summary>
		public ExtDesk_Chart CreateChart(string strName, int intWidth, int intHeight)
		{
			ExtDesk_Chart cExtDesk_Chart = new ExtDesk_Chart(context);
			cExtDesk_Chart.Name = strName;
			cExtDesk_Chart.Width = intWidth;
			cExtDesk_Chart.Height = intHeight;
			cExtDesk_Chart.Left = x;
			cExtDesk_Chart.Top = y;

			AddControl(cExtDesk_Chart);

			// intRowHeight only ever grows here, so it ends up holding the height of the tallest
			// control placed on the current row.
			if (cExtDesk_Chart.Height > intRowHeight)
			{
				intRowHeight = cExtDesk_Chart.Height;
			}

			AdjBlockSize(cExtDesk_Chart, intChartPadHorizontal, intChartPadVertical);

			x += cExtDesk_Chart.Width;
			x += intChartPadHorizontal;

			return cExtDesk_Chart;
		}

		/// <summary>
		/// This is the shortest check box overload: the box is unchecked, it ends the line, and its
		/// width is the layout's intLabelWidth.
		/// </summary>
		public ExtDesk_CheckBox CreateCheckBox(string str)
		{
			return CreateCheckBox(str, true);
		}

		public ExtDesk_CheckBox CreateCheckBox(string str, bool flgNewL)
		{
			return CreateCheckBox(str, intLabelWidth, flgNewL);
		}

		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth)
		{
			return CreateCheckBox(str, intWidth, true);
		}

		/// <summary>
		/// With an explicit height, the three-argument form ends the line and the four-argument
		/// form leaves the box unchecked, ending in the height-taking builder further down.
		/// </summary>
		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth, int intHeight)
		{
			return CreateCheckBox(str, intWidth, intHeight, true);
		}

		/// <summary>
		/// Passing false here picks the (string, int, bool, bool) builder rather than the overload
		/// with optional parameters, because C# prefers a candidate that needs no default
		/// arguments.
		/// </summary>
		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth, bool flgNewL)
		{
			return CreateCheckBox(str, intWidth, false, flgNewL);
		}

		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth, int intHeight, bool flgNewL)
		{
			return CreateCheckBox(str, intWidth, intHeight, false, flgNewL);
		}

		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth, ExtCore_DescBool descbool)
		{
			return CreateCheckBox(str, intWidth, descbool, true);
		}

		/// <summary>
		/// In this bound variant the initial Checked state comes from descbool.Data. The box then
		/// keeps descbool as Dobj and routes its own CheckedChanged to OnCheckedChanged_Layout, and
		/// only after that is Bind called.
		/// </summary>
		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth, ExtCore_DescBool descbool, bool flgNewL)
		{
			ExtDesk_CheckBox cExtDesk_CheckBox = CreateCheckBox(str, intWidth, descbool.Data, flgNewL);
			cExtDesk_CheckBox.Dobj = descbool;
			cExtDesk_CheckBox.RegisterCheckedChanged(cExtDesk_CheckBox.OnCheckedChanged_Layout);
			descbool.Bind();
			cExtDesk_CheckBox.EventHandler_Activity = EventHandler_Activity;
			cExtDesk_CheckBox.SetupContextMenu();
			return cExtDesk_CheckBox;
		}

		/// <summary>
		/// This repeats the bound steps above with an explicit height, so it ends in the builder
		/// that has no check box spacing adjustment.
		/// </summary>
		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth, int intHeight, ExtCore_DescBool descbool, bool flgNewL)
		{
			ExtDesk_CheckBox cExtDesk_CheckBox = CreateCheckBox(str, intWidth, intHeight, descbool.Data, flgNewL);
			cExtDesk_CheckBox.Dobj = descbool;
			cExtDesk_CheckBox.RegisterCheckedChanged(cExtDesk_CheckBox.OnCheckedChanged_Layout);
			descbool.Bind();
			cExtDesk_CheckBox.EventHandler_Activity = EventHandler_Activity;
			cExtDesk_CheckBox.SetupContextMenu();
			return cExtDesk_CheckBox;
		}

		/// <summary>
		/// As CreateCheckBox(str, intWidth, flgChecked, flgNewL); with anchorall the check box is
		/// anchored on all sides, so it grows and shrinks with the layout's panel.
		/// </summary>
		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth, bool flgChecked = false, bool flgNewL = true, bool anchorall = false)
		{
			ExtDesk_CheckBox cExtDesk_CheckBox = CreateCheckBox(str, intWidth, flgChecked, flgNewL);
			if (anchorall)
			{
				cExtDesk_CheckBox.AnchorAllSides();
			}
			return cExtDesk_CheckBox;
		}

		/// <summary>
		/// Indentation is added on top of the cursor. For example, with x = 10, intIndentLevel = 2
		/// and intIndent = 16 the box sits at Left 42, and with Width 100 the cursor then moves to
		/// 42 + 100 + 1 = 143.
		/// </summary>
		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth, bool flgChecked, bool flgNewL)
		{
			ExtDesk_CheckBox cExtDesk_CheckBox = new ExtDesk_CheckBox(context);
			VerifyReady("checkbox");

			cExtDesk_CheckBox.Left = x + (intIndentLevel * intIndent);
			cExtDesk_CheckBox.Top = y;
			cExtDesk_CheckBox.Width = intWidth;
			cExtDesk_CheckBox.Text = str;
			cExtDesk_CheckBox.Checked = flgChecked;

			AddControl(cExtDesk_CheckBox);

			if (cExtDesk_CheckBox.Height > intRowHeight)
			{
				intRowHeight = cExtDesk_CheckBox.Height;
			}

			// x is rebuilt from Left rather than incremented, so the indent offset carries into
			// the cursor for anything placed after the box on the same row.
			x = cExtDesk_CheckBox.Left + cExtDesk_CheckBox.Width + 1;

			// The padding passed here is zero; the only gap after the box is the single pixel
			// added to x above.
			AdjBlockSize(cExtDesk_CheckBox, 0, 0);

			if (DisplayOnly)
			{
				cExtDesk_CheckBox.Enabled = false;
			}

			if (flgNewL)
			{
				NewLine();
			}

			// This runs after the optional NewLine, whether or not flgNewL is set, and pulls y up
			// by 4 so stacked check boxes sit closer. The explicit-height builder below has no
			// such step.
			if (AdjustVerticalSpacingBetweenCheckboxes)
			{
				y -= 4;
			}

			// EventHandler_ActivatePage is read only at creation and hooked in addition to any
			// handler a bound overload adds, so setting it later does not reach boxes already
			// built.
			if (EventHandler_ActivatePage != null)
			{
				cExtDesk_CheckBox.RegisterCheckedChanged(EventHandler_ActivatePage);
			}

			return cExtDesk_CheckBox;
		}

		/// <summary>
		/// This matches the builder above, except that Height is taken from intHeight and y is
		/// never pulled up for check box spacing.
		/// </summary>
		public ExtDesk_CheckBox CreateCheckBox(string str, int intWidth, int intHeight, bool flgChecked, bool flgNewL)
		{
			ExtDesk_CheckBox cExtDesk_CheckBox = new ExtDesk_CheckBox(context);
			VerifyReady("checkbox");

			cExtDesk_CheckBox.Left = x + (intIndentLevel * intIndent);
			cExtDesk_CheckBox.Top = y;
			cExtDesk_CheckBox.Width = intWidth;
			cExtDesk_CheckBox.Height = intHeight;
			cExtDesk_CheckBox.Text = str;
			cExtDesk_CheckBox.Checked = flgChecked;

			AddControl(cExtDesk_CheckBox);

			if (cExtDesk_CheckBox.Height > intRowHeight)
			{
				intRowHeight = cExtDesk_CheckBox.Height;
			}

			x = cExtDesk_CheckBox.Left + cExtDesk_CheckBox.Width + 1;

			AdjBlockSize(cExtDesk_CheckBox, 0, 0);

			if (DisplayOnly)
			{
				cExtDesk_CheckBox.Enabled = false;
			}

			if (flgNewL)
			{
				NewLine();
			}

			if (EventHandler_ActivatePage != null)
			{
				cExtDesk_CheckBox.RegisterCheckedChanged(EventHandler_ActivatePage);
			}

			return cExtDesk_CheckBox;
		}

		public ExtDesk_CheckedListBox CreateCheckedListBox(int intWidth, int intHeight)
		{
			return CreateCheckedListBox(intWidth, intHeight, true);
		}

		/// <summary>
		/// Horizontal button padding is both passed to AdjBlockSize and added to x, so a control
		/// that follows on the same row starts intButtonPadHorizontal past the right edge of the
		/// list.
		/// </summary>
		public ExtDesk_CheckedListBox CreateCheckedListBox(int intWidth, int intHeight, bool flgNewL)
		{
			ExtDesk_CheckedListBox cExtDesk_CheckedListBox = new ExtDesk_CheckedListBox(context);
			VerifyReady("checkedlistbox");

			cExtDesk_CheckedListBox.Left = x;
			cExtDesk_CheckedListBox.Top = y;
			cExtDesk_CheckedListBox.Width = intWidth;
			cExtDesk_CheckedListBox.Height = intHeight;

			cExtDesk_CheckedListBox.Prepare();

			AddControl(cExtDesk_CheckedListBox);

			if (cExtDesk_CheckedListBox.Height > intRowHeight)
			{
				intRowHeight = cExtDesk_CheckedListBox.Height;
			}

			AdjBlockSize(cExtDesk_CheckedListBox, intButtonPadHorizontal, 0);

			x += cExtDesk_CheckedListBox.Width;
			x += intButtonPadHorizontal;

			if (DisplayOnly)
			{
				cExtDesk_CheckedListBox.Enabled = false;
			}

			if (flgNewL)
			{
				NewLine();
			}

			// Unlike the other controls, the list reports to EventHandler_ActivatePage when it
			// loses focus, rather than on each change of a check.
			if (EventHandler_ActivatePage != null)
			{
				cExtDesk_CheckedListBox.RegisterLostFocus(EventHandler_ActivatePage);
			}

			return cExtDesk_CheckedListBox;
		}

		
		/// <summary>
		/// Builds a drop-down of checkable items with an optional label, where a null strLabel
		/// skips the label. With HideMode on the label is never built, and the control is parked
		/// hidden at 0,0 after AddControl. In that case it leaves intRowHeight and x untouched,
		/// skips NewLine and never registers delegategetlistboxitems.
		/// </summary>
		public ExtDesk_CheckedListDropDown CreateCheckedListDropDown(string strLabel, int intWidth, bool flgNewL, ExtDesk_Delegate_GetListBoxItems delegategetlistboxitems)
		{
			ExtDesk_CheckedListDropDown cExtDesk_CheckedListDropDown = new ExtDesk_CheckedListDropDown(context);
			VerifyReady("checedlistdropdown");

			// The label is created before Left is read from x, so any cursor movement that
			// CreateLabel makes places the drop-down after the label.
			if ((!HideMode) && (strLabel != null))
			{
				// A colon is appended to the text if needed, and that same text is also stored as
				// the drop-down's Caption.
				strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
				cExtDesk_CheckedListDropDown.ctlLabel = CreateLabel(strLabel);

				if (context.@global.RightJustifyLabels)
				{
					cExtDesk_CheckedListDropDown.ctlLabel.TextAlign = ContentAlignment.TopRight;
				}

				cExtDesk_CheckedListDropDown.Caption = strLabel;
				cExtDesk_CheckedListDropDown.ctlLabel.AssociateControl(cExtDesk_CheckedListDropDown);
			}

			cExtDesk_CheckedListDropDown.Left = x;
			cExtDesk_CheckedListDropDown.Top = y;
			cExtDesk_CheckedListDropDown.Width = intWidth;

			cExtDesk_CheckedListDropDown.Prepare();

			AddControl(cExtDesk_CheckedListDropDown);

			if (HideMode)
			{
				cExtDesk_CheckedListDropDown.Left = 0;
				cExtDesk_CheckedListDropDown.Top = 0;
				cExtDesk_CheckedListDropDown.Visible = false;
				return cExtDesk_CheckedListDropDown;
			}

			if (cExtDesk_CheckedListDropDown.Height > intRowHeight)
			{
				intRowHeight = cExtDesk_CheckedListDropDown.Height;
			}

			x += (cExtDesk_CheckedListDropDown.Width + 1);

			if (DisplayOnly)
			{
				cExtDesk_CheckedListDropDown.Enabled = false;
			}

			AdjBlockSize(cExtDesk_CheckedListDropDown, 0, 0);

			if (flgNewL)
			{
				NewLine();
			}

			// A null delegate leaves the drop-down without an item source hook. No
			// EventHandler_ActivatePage handler is registered for this control in any case.
			if (delegategetlistboxitems != null)
			{
				cExtDesk_CheckedListDropDown.RegisterGetListBoxItems(delegategetlistboxitems);
			}

			return cExtDesk_CheckedListDropDown;
		}

		/// <summary>
		/// A panel of the given width at the panel's own initial height (120).
		/// </summary>
		public ExtDesk_CheckedListPanel CreateCheckedListPanel(int intWidth)
		{
			return CreateCheckedListPanel(intWidth, 120);
		}

		public ExtDesk_CheckedListPanel CreateCheckedListPanel(int intWidth, int intHeight)
		{
			return CreateCheckedListPanel(intWidth, intHeight, true);
		}

		public ExtDesk_CheckedListPanel CreateCheckedListPanel(int intWidth, int intHeight, bool flgNewL)
		{
			return CreateCheckedListPanel(null, null, intWidth, intHeight, flgNewL);
		}

		public ExtDesk_CheckedListPanel CreateCheckedListPanel(string strCaption, int intWidth, int intHeight, bool flgNewL)
		{
			return CreateCheckedListPanel(strCaption, null, intWidth, intHeight, 0, flgNewL);
		}

		public ExtDesk_CheckedListPanel CreateCheckedListPanel(string strCaption, Bitmap bitmap, int intWidth, int intHeight, bool flgNewL)
		{
			return CreateCheckedListPanel(strCaption, bitmap, intWidth, intHeight, 0, flgNewL);
		}

		/// <summary>
		/// The ShowCaption and ShowFilterPanel flags are set before Prepare, while the caption text
		/// and bitmap are written to labelCaption after it. A null caption or a zero filter width
		/// simply leaves the matching flag unset.
		/// </summary>
		public ExtDesk_CheckedListPanel CreateCheckedListPanel(string strCaption, Bitmap bitmap, int intWidth, int intHeight, int intFilterWidth, bool flgNewL)
		{
			VerifyReady("core/checkedlistpanel");
			ExtDesk_CheckedListPanel cExtDesk_CheckedListPanel = new ExtDesk_CheckedListPanel(context);

			if (strCaption != null)
			{
				cExtDesk_CheckedListPanel.ShowCaption = true;
			}

			if (intFilterWidth != 0)
			{
				cExtDesk_CheckedListPanel.ShowFilterPanel = true;
				cExtDesk_CheckedListPanel.FilterWidth = intFilterWidth;
			}

			cExtDesk_CheckedListPanel.Prepare();

			if (strCaption != null)
			{
				cExtDesk_CheckedListPanel.Caption = strCaption;
				cExtDesk_CheckedListPanel.labelCaption.Text = strCaption;

				// With a bitmap, the icon sits at the left of the caption and the text is centred;
				// a bitmap without a caption is ignored.
				if (bitmap != null)
				{
					cExtDesk_CheckedListPanel.labelCaption.Image = bitmap;
					cExtDesk_CheckedListPanel.labelCaption.ImageAlign = ContentAlignment.MiddleLeft;
					cExtDesk_CheckedListPanel.labelCaption.TextAlign = ContentAlignment.MiddleCenter;
				}
			}

			cExtDesk_CheckedListPanel.Left = x + (intIndentLevel * intIndent);
			cExtDesk_CheckedListPanel.Top = y;
			cExtDesk_CheckedListPanel.Width = intWidth;
			cExtDesk_CheckedListPanel.Height = intHeight;

			AddControl(cExtDesk_CheckedListPanel);

			if (cExtDesk_CheckedListPanel.Height > intRowHeight)
			{
				intRowHeight = cExtDesk_CheckedListPanel.Height;
			}

			AdjBlockSize(cExtDesk_CheckedListPanel, intButtonPadHorizontal, 0);

			x += cExtDesk_CheckedListPanel.Width;

			// Padding is added to x only when the panel stays on the current row, leaving room
			// before the next control on that row.
			if (!flgNewL)
			{
				x += intButtonPadHorizontal;
			}

			if (DisplayOnly)
			{
				cExtDesk_CheckedListPanel.Enabled = false;
			}

			if (flgNewL)
			{
				NewLine();
			}

			// The panel reports to EventHandler_ActivatePage when its count of checked items
			// changes, not on every click.
			if (EventHandler_ActivatePage != null)
			{
				cExtDesk_CheckedListPanel.RegisterCheckedCountChanged(EventHandler_ActivatePage);
			}

			return cExtDesk_CheckedListPanel;
		}

		/// <summary>
		/// The _And and _Or shortcuts differ only in the caption bitmap they pass. The
		/// three-argument _Or form also ends the line.
		/// </summary>
		public ExtDesk_CheckedListPanel CreateCheckedListPanel_And(string strCaption, int intWidth, int intHeight, bool flgNewL)
		{
			return CreateCheckedListPanel(strCaption, ExtDesk_Icon.orange_font_ascii_char38_16, intWidth, intHeight, flgNewL);
		}

		public ExtDesk_CheckedListPanel CreateCheckedListPanel_And(string strCaption, int intWidth, int intHeight, int intFilterWidth, bool flgNewL)
		{
			return CreateCheckedListPanel(strCaption, ExtDesk_Icon.orange_font_ascii_char38_16, intWidth, intHeight, intFilterWidth, flgNewL);
		}

		public ExtDesk_CheckedListPanel CreateCheckedListPanel_Or(string strCaption, int intWidth, int intHeight)
		{
			return CreateCheckedListPanel_Or(strCaption, intWidth, intHeight, true);
		}

		public ExtDesk_CheckedListPanel CreateCheckedListPanel_Or(string strCaption, int intWidth, int intHeight, bool flgNewL)
		{
			return CreateCheckedListPanel(strCaption, ExtDesk_Icon.green_font_ascii_char124_16, intWidth, intHeight, flgNewL);
		}

		public ExtDesk_CheckedListPanel CreateCheckedListPanel_Or(string strCaption, int intWidth, int intHeight, int intFilterWidth, bool flgNewL)
		{
			return CreateCheckedListPanel(strCaption, ExtDesk_Icon.green_font_ascii_char124_16, intWidth, intHeight, intFilterWidth, flgNewL);
		}

		/// <summary>
		/// In the unbound combo box overloads intMaxLength defaults to 0, the item list to null and
		/// the index to 0, and the line ends unless flgNewL says otherwise. With no items the index
		/// is never applied.
		/// </summary>
		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth)
		{
			return CreateComboBox(strLabel, intWidth, 0);
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, null, 0, true);
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, bool flgNewL)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, null, 0, flgNewL);
		}

		/// <summary>
		/// The integer-bound overloads pass a null item list, so the index worked out from
		/// descint.Data is never applied to the empty box.
		/// </summary>
		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, ExtCore_DescInteger descint)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, descint, true);
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, ExtCore_DescInteger descint, bool flgNewL)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, null, descint, flgNewL);
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, ExtCore_DescString descstr)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, descstr, true);
		}

		/// <summary>
		/// These two overloads take MaxLength from descstr rather than from the caller.
		/// </summary>
		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, ExtCore_DescString descstr)
		{
			return CreateComboBox(strLabel, intWidth, descstr.MaxLength, descstr, true);
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, ExtCore_DescString descstr, bool flgNewL)
		{
			return CreateComboBox(strLabel, intWidth, descstr.MaxLength, null, descstr, flgNewL);
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, ExtCore_DescString descstr, bool flgNewL)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, null, descstr, flgNewL);
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, string[] strItems, ExtCore_DescInteger descint)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, strItems, descint, true);
		}

		/// <summary>
		/// descint.Data is treated as a one-based position: Data 3 selects index 2, and Data 0
		/// gives -1, which clears the selection when items are present. The box keeps descint as
		/// dobj and hooks its selection changes to OnTextChanged_Layout before Bind is called.
		/// </summary>
		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, string[] strItems, ExtCore_DescInteger descint, bool flgNewL)
		{
			ExtDesk_ComboBox cExtDesk_ComboBox = CreateComboBox(strLabel, intWidth, intMaxLength, strItems, descint.Data - 1, flgNewL);
			cExtDesk_ComboBox.dobj = descint;
			cExtDesk_ComboBox.RegisterSelectedIndexChanged(cExtDesk_ComboBox.OnTextChanged_Layout);
			descint.Bind();

			cExtDesk_ComboBox.EventHandler_Activity = EventHandler_Activity;
			cExtDesk_ComboBox.SetupContextMenu();

			return cExtDesk_ComboBox;
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, string[] strItems, string strIndex)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, strItems, strIndex, true);
		}

		/// <summary>
		/// This selects by item text. The box is built with index 0 and then moved to the exact,
		/// case-insensitive match of strIndex, or to -1 when no item matches.
		/// </summary>
		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, string[] strItems, string strIndex, bool flgNewL)
		{
			ExtDesk_ComboBox cExtDesk_ComboBox = CreateComboBox(strLabel, intWidth, intMaxLength, strItems, 0, flgNewL);

			if (strItems != null)
			{
				cExtDesk_ComboBox.SelectedIndex = cExtDesk_ComboBox.FindStringExact(strIndex);
			}

			return cExtDesk_ComboBox;
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, string[] strItems, ExtCore_DescString descstr)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, strItems, descstr, true);
		}

		/// <summary>
		/// In this string-bound variant the first selection is the item whose text exactly matches
		/// descstr.Text, or none. Both TextChanged and SelectedIndexChanged feed
		/// OnTextChanged_Layout, whereas the integer-bound variant listens to selection changes
		/// only.
		/// </summary>
		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, string[] strItems, ExtCore_DescString descstr, bool flgNewL)
		{
			ExtDesk_ComboBox cExtDesk_ComboBox = CreateComboBox(strLabel, intWidth, intMaxLength, strItems, 0, flgNewL);

			if (strItems != null)
			{
				cExtDesk_ComboBox.SelectedIndex = cExtDesk_ComboBox.FindStringExact(descstr.Text);
			}

			cExtDesk_ComboBox.dobj = descstr;
			cExtDesk_ComboBox.RegisterTextChanged(cExtDesk_ComboBox.OnTextChanged_Layout);
			cExtDesk_ComboBox.RegisterSelectedIndexChanged(cExtDesk_ComboBox.OnTextChanged_Layout);
			descstr.Bind();

			cExtDesk_ComboBox.EventHandler_Activity = EventHandler_Activity;
			cExtDesk_ComboBox.SetupContextMenu();

			return cExtDesk_ComboBox;
		}

		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, string[] strItems, int intIndex)
		{
			return CreateComboBox(strLabel, intWidth, intMaxLength, strItems, intIndex, true);
		}

		/// <summary>
		/// When indenting, x is pushed right to at least the indented margin but is never moved
		/// left. For example, with xLeftMargin 8, intIndentLevel 1 and intIndent 20 the floor is
		/// 28, so x = 10 becomes 28 while x = 150 stays 150.
		/// </summary>
		public ExtDesk_ComboBox CreateComboBox(string strLabel, int intWidth, int intMaxLength, string[] strItems, int intIndex, bool flgNewL)
		{
			ExtDesk_ComboBox cExtDesk_ComboBox = new ExtDesk_ComboBox(context);
			VerifyReady("combobox");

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
				cExtDesk_ComboBox.ctlLabel = CreateLabel(strLabel);

				if (context.@global.RightJustifyLabels)
				{
					cExtDesk_ComboBox.ctlLabel.TextAlign = ContentAlignment.TopRight;
				}

				cExtDesk_ComboBox.ctlLabel.AssociateControl(cExtDesk_ComboBox);
			}

			cExtDesk_ComboBox.Left = x;
			cExtDesk_ComboBox.Top = y;
			cExtDesk_ComboBox.Width = intWidth;
			cExtDesk_ComboBox.MaxLength = intMaxLength; 

			// intIndex must be -1 or a valid position in strItems, since a WinForms combo box
			// rejects any other SelectedIndex. Without items the index is ignored.
			if (strItems != null)
			{
				cExtDesk_ComboBox.Items.AddRange(strItems);
				cExtDesk_ComboBox.SelectedIndex = intIndex;
			}

			// DropDownList limits the box to the listed items, so typed free text is not accepted.
			cExtDesk_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

			AddControl(cExtDesk_ComboBox);

			// Hidden combo boxes are still added and, in the bound overloads, still bound, but
			// they take no room on the row and get no EventHandler_ActivatePage handler.
			if (HideMode)
			{
				cExtDesk_ComboBox.Left = 0;
				cExtDesk_ComboBox.Top = 0;
				cExtDesk_ComboBox.Visible = false;
				return cExtDesk_ComboBox;
			}

			if (cExtDesk_ComboBox.Height > intRowHeight)
			{
				intRowHeight = cExtDesk_ComboBox.Height;
			}

			x += (cExtDesk_ComboBox.Width + 1);

			if (DisplayOnly)
			{
				cExtDesk_ComboBox.Enabled = false;
			}

			AdjBlockSize(cExtDesk_ComboBox, 0, 0);

			if (flgNewL)
			{
				NewLine();
			}

			if (EventHandler_ActivatePage != null)
			{
				cExtDesk_ComboBox.RegisterSelectedIndexChanged(EventHandler_ActivatePage);
			}

			return cExtDesk_ComboBox;
		}

		/// <summary>
		/// The smart-label variants build a labelled combo box, attach smartLabel to its label, and
		/// add a rename item to the label's context menu when the label is editable. They rely on
		/// ctlLabel existing, which needs a non-null smartLabel.Label and HideMode off.
		/// </summary>
		public ExtDesk_ComboBox CreateComboBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, ExtCore_DescString descstr)
		{
			ExtDesk_ComboBox comboBox = CreateComboBox(smartLabel.Label, intWidth, descstr.MaxLength, descstr);
			comboBox.ctlLabel.SmartLabel = smartLabel;

			if (smartLabel.IsEditable)
			{
				comboBox.ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...", null, comboBox.ctlLabel.OnClickRenameSmartLabel);
			}

			return comboBox;
		}

		public ExtDesk_ComboBox CreateComboBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, ExtCore_DescString descstr, bool flgNewL)
		{
			ExtDesk_ComboBox comboBox = CreateComboBox(smartLabel.Label, intWidth, descstr.MaxLength, descstr, flgNewL);
			comboBox.ctlLabel.SmartLabel = smartLabel;

			if (smartLabel.IsEditable)
			{
				comboBox.ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...", null, comboBox.ctlLabel.OnClickRenameSmartLabel);
			}

			return comboBox;
		}

		public ExtDesk_ComboBox CreateComboBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, int intMaxLength)
		{
			ExtDesk_ComboBox comboBox = CreateComboBox(smartLabel.Label, intWidth, intMaxLength);
			comboBox.ctlLabel.SmartLabel = smartLabel;

			if (smartLabel.IsEditable)
			{
				comboBox.ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...", null, comboBox.ctlLabel.OnClickRenameSmartLabel);
			}

			return comboBox;
		}

		public ExtDesk_ComboBox CreateComboBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, int intMaxLength, bool flgNewL)
		{
			ExtDesk_ComboBox comboBox = CreateComboBox(smartLabel.Label, intWidth, intMaxLength, flgNewL);
			comboBox.ctlLabel.SmartLabel = smartLabel;

			if (smartLabel.IsEditable)
			{
				comboBox.ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...", null, comboBox.ctlLabel.OnClickRenameSmartLabel);
			}

			return comboBox;
		}

		public ExtDesk_ComboBox CreateComboBox_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, int intMaxLength, ExtCore_DescInteger descint, bool flgNewL)
		{
			ExtDesk_ComboBox comboBox = CreateComboBox(smartLabel.Label, intWidth, intMaxLength, null, descint, flgNewL);
			comboBox.ctlLabel.SmartLabel = smartLabel;

			if (smartLabel.IsEditable)
			{
				comboBox.ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...", null, comboBox.ctlLabel.OnClickRenameSmartLabel);
			}

			return comboBox;
		}

		/// <summary>
		/// The data grid unit is placed on the current row with button padding applied both to
		/// AdjBlockSize and to x. It neither honours DisplayOnly nor ends the line.
		/// </summary>
		public ExtDesk_DataGridUnit CreateDataGridUnit(int intWidth, int intHeight)
		{
			VerifyReady("datagridunit");
			ExtDesk_DataGridUnit dataGridUnit = new ExtDesk_DataGridUnit(context);

			dataGridUnit.Left = x;
			dataGridUnit.Top = y;
			dataGridUnit.Width = intWidth;
			dataGridUnit.Height = intHeight;

			AddControl(dataGridUnit);

			if (dataGridUnit.Height > intRowHeight)
			{
				intRowHeight = dataGridUnit.Height;
			}

			AdjBlockSize(dataGridUnit, intButtonPadHorizontal, 0);

			x += dataGridUnit.Width;
			x += intButtonPadHorizontal;

			return dataGridUnit;
		}

		/// <summary>
		/// A labelled width/height picker for an image of the original size given, on a line of
		/// its own.
		/// </summary>
		public ExtDesk_WidthHeightSelector CreateWidthHeightSelector(string strLabel, int intOriginalWidth, int intOriginalHeight)
		{
			VerifyReady("widthheightselector");
			ExtDesk_WidthHeightSelector widthheightselector = new ExtDesk_WidthHeightSelector(context);
			// The label width is the layout's intLabelWidth, not a value supplied by the caller.
			widthheightselector.LabelWidth = intLabelWidth;
			widthheightselector.LabelText = strLabel;
			widthheightselector.OriginalWidth = intOriginalWidth;
			widthheightselector.OriginalHeight = intOriginalHeight;
			widthheightselector.Prepare();
			PlaceControl(widthheightselector);
			NewLine();
			return widthheightselector;
		}

		/// <summary>
		/// A labelled track bar from intMinimum to intMaximum.
		/// </summary>
		public ExtDesk_TrackBar CreateTrackBar(string strLabel, int intWidth, int intHeight, int intMinimum, int intMaximum, bool flgNewL)
		{
			VerifyReady("trackbar");
			ExtDesk_TrackBar trackbar = new ExtDesk_TrackBar(context);
			// A null label skips label creation; otherwise the label is created and tied to the
			// bar before PlaceControl positions the bar.
			if (strLabel != null)
			{
				CreateLabel(ExtCore_String.AppendColonIfNecessary(context, strLabel)).AssociateControl(trackbar);
			}
			trackbar.Minimum = intMinimum;
			trackbar.Maximum = intMaximum;
			// Turning AutoSize off lets the height passed to PlaceControl stick, because a
			// WinForms track bar with AutoSize on sizes its own height.
			trackbar.AutoSize = false;
			PlaceControl(trackbar, intWidth, intHeight);
			if (flgNewL)
			{
				NewLine();
			}
			return trackbar;
		}

		/// <summary>
		/// A tab panel of the size given; the caller prepares it and creates its pages.
		/// </summary>
		public ExtDesk_TabPanel CreateTabPanel(int intWidth, int intHeight)
		{
			VerifyReady("tabpanel");
			ExtDesk_TabPanel tabpanel = new ExtDesk_TabPanel(context);
			PlaceControl(tabpanel, intWidth, intHeight);
			return tabpanel;
		}

		/// <summary>
		/// These overloads default to no custom format, a line break and local time. No width is
		/// taken, because the selector's width is read from it after Prepare.
		/// </summary>
		public ExtDesk_DateRangeSelector CreateDateRangeSelector(string strLabel, DateTimeKind datetimekind = DateTimeKind.Local)
        {
			return CreateDateRangeSelector(strLabel, null, true, datetimekind);
        }

		public ExtDesk_DateRangeSelector CreateDateRangeSelector(string strLabel, bool flgNewL, DateTimeKind datetimekind = DateTimeKind.Local)
		{
			return CreateDateRangeSelector(strLabel, null, flgNewL, datetimekind);
		}

		public ExtDesk_DateRangeSelector CreateDateRangeSelector(string strLabel, string strFormat, bool flgNewL, DateTimeKind datetimekind = DateTimeKind.Local)
		{
			VerifyReady("core/daterangeselector");
			ExtDesk_DateRangeSelector daterangeselector = new ExtDesk_DateRangeSelector(context);

			// Only a Utc request changes these settings: specification dates stay Local, SQL dates
			// are marked Utc and the selection is not reinterpreted. Any other kind, Unspecified
			// included, keeps the selector's own defaults.
			if (datetimekind == DateTimeKind.Utc)
            {
				daterangeselector.SpecificationDateKind = DateTimeKind.Local;
				daterangeselector.SqlDateKind = DateTimeKind.Utc;
				daterangeselector.ReinterpretDateSelection = false;
            }

			daterangeselector.LabelWidth = intLabelWidth;

			daterangeselector.LabelText = strLabel;

			// A null or empty format keeps the selector's default DateFormat.
			if (!string.IsNullOrEmpty(strFormat))
			{
				daterangeselector.DateFormat = strFormat;
			}

			daterangeselector.Prepare();

			daterangeselector.Left = x;
			daterangeselector.Top = y;

			AddControl(daterangeselector);

			if (daterangeselector.Height > intRowHeight)
			{
				intRowHeight = daterangeselector.Height;
			}

			AdjBlockSize(daterangeselector, intButtonPadHorizontal, 0);

			x += daterangeselector.Width;
			x += intButtonPadHorizontal;

			if (flgNewL)
			{
				NewLine();
			}

			return daterangeselector;
		}

		/// <summary>
		/// This is a bound picker that ends the line and is switched to read-only after creation,
		/// whatever DisplayOnly says.
		/// </summary>
		public ExtDesk_DateTimePicker CreateDateTimeInfoBox(string strLabel, int intWidth, ExtCore_DescObj descobj)
		{
			ExtDesk_DateTimePicker datetimeinfobox = CreateDateTimePicker(strLabel, intWidth, descobj);
			datetimeinfobox.ReadOnly = true;
			return datetimeinfobox;
		}

		public ExtDesk_DateTimePicker CreateDateTimePicker(string strLabel, int intWidth)
		{
			return CreateDateTimePicker(strLabel, 0, intWidth);
		}

		/// <summary>
		/// An IntLabelWidth of 0 stands for the layout's intLabelWidth; the _Time overloads use the
		/// same rule.
		/// </summary>
		public ExtDesk_DateTimePicker CreateDateTimePicker(string strLabel, int IntLabelWidth, int intWidth)
		{
			if (IntLabelWidth == 0)
			{
				IntLabelWidth = intLabelWidth;
			}

			return CreateDateTimePicker(strLabel, IntLabelWidth, intWidth, true);
		}

		/// <summary>
		/// This date picker uses the short format, shows a check box and is prepared for small
		/// dates, then goes through the usual row bookkeeping. DisplayOnly makes it read-only
		/// rather than disabled, and AdjBlockSize gets a padding of 1 in both directions.
		/// </summary>
		public ExtDesk_DateTimePicker CreateDateTimePicker(string strLabel, int IntLabelWidth, int intWidth, bool flgNewL)
		{
			ExtDesk_DateTimePicker ctlExtDesk_DateTimePicker = new ExtDesk_DateTimePicker(context);
			VerifyReady("core/datetimepicker");

			if (strLabel != null)
			{
				strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
				ctlExtDesk_DateTimePicker.ctlLabel = CreateLabel(strLabel, IntLabelWidth);
				ctlExtDesk_DateTimePicker.ctlLabel.AssociateControl(ctlExtDesk_DateTimePicker);
			}

			ctlExtDesk_DateTimePicker.Left = x;
			ctlExtDesk_DateTimePicker.Top = y;
			ctlExtDesk_DateTimePicker.Width = intWidth;
			ctlExtDesk_DateTimePicker.Format = DateTimePickerFormat.Short;
			ctlExtDesk_DateTimePicker.ShowCheckBox = true;

			ctlExtDesk_DateTimePicker.PrepareForSmallDate();

			AddControl(ctlExtDesk_DateTimePicker);

			if (ctlExtDesk_DateTimePicker.Height > intRowHeight)
			{
				intRowHeight = ctlExtDesk_DateTimePicker.Height;
			}

			x += (ctlExtDesk_DateTimePicker.Width + 1);

			if (DisplayOnly)
			{
				ctlExtDesk_DateTimePicker.ReadOnly = true;
			}

			AdjBlockSize(ctlExtDesk_DateTimePicker, 1, 1);

			if (flgNewL)
			{
				NewLine();
			}

			if (EventHandler_ActivatePage != null)
			{
				ctlExtDesk_DateTimePicker.RegisterValueChanged(EventHandler_ActivatePage);
			}

			return ctlExtDesk_DateTimePicker;
		}

		/// <summary>
		/// This matches the builder above, except that the label gets CreateLabel's default width
		/// and the picker is added straight to CtrlsCurrent instead of through AddControl.
		/// </summary>
		public ExtDesk_DateTimePicker CreateDateTimePicker(string strLabel, int intWidth, bool flgNewL)
		{
			ExtDesk_DateTimePicker ctlExtDesk_DateTimePicker = new ExtDesk_DateTimePicker(context);
			VerifyReady("core/datetimepicker");

			if (strLabel != null)
			{
				strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
				ctlExtDesk_DateTimePicker.ctlLabel = CreateLabel(strLabel);
				ctlExtDesk_DateTimePicker.ctlLabel.AssociateControl(ctlExtDesk_DateTimePicker);
			}

			ctlExtDesk_DateTimePicker.Left = x;
			ctlExtDesk_DateTimePicker.Top = y;
			ctlExtDesk_DateTimePicker.Width = intWidth;
			ctlExtDesk_DateTimePicker.Format = DateTimePickerFormat.Short;
			ctlExtDesk_DateTimePicker.ShowCheckBox = true;

			ctlExtDesk_DateTimePicker.PrepareForSmallDate();

			CtrlsCurrent.Add(ctlExtDesk_DateTimePicker);

			if (ctlExtDesk_DateTimePicker.Height > intRowHeight)
			{
				intRowHeight = ctlExtDesk_DateTimePicker.Height;
			}

			x += (ctlExtDesk_DateTimePicker.Width + 1);

			if (DisplayOnly)
			{
				ctlExtDesk_DateTimePicker.ReadOnly = true;
			}

			AdjBlockSize(ctlExtDesk_DateTimePicker, 1, 1);

			if (flgNewL)
			{
				NewLine();
			}

			if (EventHandler_ActivatePage != null)
			{
				ctlExtDesk_DateTimePicker.RegisterValueChanged(EventHandler_ActivatePage);
			}

			return ctlExtDesk_DateTimePicker;
		}

		public ExtDesk_DateTimePicker CreateDateTimePicker(string strLabel, int intWidth, ExtCore_DescObj descobj)
		{
			return CreateDateTimePicker(strLabel, intWidth, descobj, true);
		}

		/// <summary>
		/// The builder always prepares the picker for small dates; it switches to large dates only
		/// when descobj is an ExtCore_DescDateTime whose LargeDateTime is true. The layout handler
		/// is registered after Bind here, whereas the check box and combo box variants register it
		/// before.
		/// </summary>
		public ExtDesk_DateTimePicker CreateDateTimePicker(string strLabel, int intWidth, ExtCore_DescObj descobj, bool flgNewL)
		{
			ExtDesk_DateTimePicker dtp = CreateDateTimePicker(strLabel, intWidth, flgNewL);
			dtp.dobj = descobj;

			if (descobj is ExtCore_DescDateTime && ((ExtCore_DescDateTime)descobj).LargeDateTime == true)
			{
				dtp.PrepareForLargeDate();
			}

			descobj.Bind();
			dtp.EventHandler_Activity = EventHandler_Activity;
			dtp.SetupContextMenu();
			dtp.RegisterTextChanged(dtp.OnTextChanged_Layout);

			return dtp;
		}

		/// <summary>
		/// The smart-label pickers follow the combo box pattern and likewise need a created label,
		/// which requires a non-null smartLabel.Label.
		/// </summary>
		public ExtDesk_DateTimePicker CreateDateTimePicker_SmartLabel(ExtCore_SmartLabel smartLabel, int intWidth, ExtCore_DescObj descobj)
		{
			ExtDesk_DateTimePicker dateTimePicker = CreateDateTimePicker(smartLabel.Label, intWidth, descobj, true);
			dateTimePicker.ctlLabel.SmartLabel = smartLabel;

			if (smartLabel.IsEditable)
			{
				dateTimePicker.ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...", null, dateTimePicker.ctlLabel.OnClickRenameSmartLabel);
			}

			return dateTimePicker;
		}

		public ExtDesk_DateTimePicker CreateDateTimePicker_SmartLabel(ExtCore_SmartLabel smartLabel, int IntLabelWidth, int intWidth, bool flgNewL)
		{
			ExtDesk_DateTimePicker dateTimePicker = CreateDateTimePicker(smartLabel.Label, IntLabelWidth, intWidth, flgNewL);
			dateTimePicker.ctlLabel.SmartLabel = smartLabel;

			if (smartLabel.IsEditable)
			{
				dateTimePicker.ctlLabel.ContextMenuStrip.CreateMenuItem("Rename Label...", null, dateTimePicker.ctlLabel.OnClickRenameSmartLabel);
			}

			return dateTimePicker;
		}

		public ExtDesk_DateTimePicker CreateDateTimePicker_Time(string strLabel, int intWidth)
		{
			return CreateDateTimePicker_Time(strLabel, 0, intWidth);
		}

		public ExtDesk_DateTimePicker CreateDateTimePicker_Time(string strLabel, int IntLabelWidth, int intWidth)
		{
			if (IntLabelWidth == 0)
			{
				IntLabelWidth = intLabelWidth;
			}

			return CreateDateTimePicker_Time(strLabel, IntLabelWidth, intWidth, true);
		}

		/// <summary>
		/// This date-and-time builder works like the date builders, but it sets IncludeTime before
		/// SetFormatNormal and does no small-date preparation.
		/// </summary>
		public ExtDesk_DateTimePicker CreateDateTimePicker_Time(string strLabel, int IntLabelWidth, int intWidth, bool flgNewL)
		{
			ExtDesk_DateTimePicker ctlExtDesk_DateTimePicker = new ExtDesk_DateTimePicker(context);
			VerifyReady("core/datetimepicker");

			if (strLabel != null)
			{
				strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
				ctlExtDesk_DateTimePicker.ctlLabel = CreateLabel(strLabel, IntLabelWidth);
				ctlExtDesk_DateTimePicker.ctlLabel.AssociateControl(ctlExtDesk_DateTimePicker);
			}

			ctlExtDesk_DateTimePicker.Left = x;
			ctlExtDesk_DateTimePicker.Top = y;
			ctlExtDesk_DateTimePicker.Width = intWidth;
			ctlExtDesk_DateTimePicker.IncludeTime = true;
			ctlExtDesk_DateTimePicker.SetFormatNormal();
			ctlExtDesk_DateTimePicker.ShowCheckBox = true;

			AddControl(ctlExtDesk_DateTimePicker);

			if (ctlExtDesk_DateTimePicker.Height > intRowHeight)
			{
				intRowHeight = ctlExtDesk_DateTimePicker.Height;
			}

			x += (ctlExtDesk_DateTimePicker.Width + 1);

			if (DisplayOnly)
			{
				ctlExtDesk_DateTimePicker.ReadOnly = true;
			}

			AdjBlockSize(ctlExtDesk_DateTimePicker, 1, 1);

			if (flgNewL)
			{
				NewLine();
			}

			if (EventHandler_ActivatePage != null)
			{
				ctlExtDesk_DateTimePicker.RegisterValueChanged(EventHandler_ActivatePage);
			}

			return ctlExtDesk_DateTimePicker;
		}

		/// <summary>
		/// This is the default-label-width counterpart of the builder above, and it too adds the
		/// picker straight to CtrlsCurrent, as the matching date builder does.
		/// </summary>
		public ExtDesk_DateTimePicker CreateDateTimePicker_Time(string strLabel, int intWidth, bool flgNewL)
		{
			ExtDesk_DateTimePicker ctlExtDesk_DateTimePicker = new ExtDesk_DateTimePicker(context);
			VerifyReady("core/datetimepicker");

			if (strLabel != null)
			{
				strLabel = ExtCore_String.AppendColonIfNecessary(context, strLabel);
				ctlExtDesk_DateTimePicker.ctlLabel = CreateLabel(strLabel);
				ctlExtDesk_DateTimePicker.ctlLabel.AssociateControl(ctlExtDesk_DateTimePicker);
			}

			ctlExtDesk_DateTimePicker.Left = x;
			ctlExtDesk_DateTimePicker.Top = y;
			ctlExtDesk_DateTimePicker.Width = intWidth;
			ctlExtDesk_DateTimePicker.IncludeTime = true;
			ctlExtDesk_DateTimePicker.SetFormatNormal();
			ctlExtDesk_DateTimePicker.ShowCheckBox = true;

			CtrlsCurrent.Add(ctlExtDesk_DateTimePicker);

			if (ctlExtDesk_DateTimePicker.Height > intRowHeight)
			{
				intRowHeight = ctlExtDesk_DateTimePicker.Height;
			}

			x += (ctlExtDesk_DateTimePicker.Width + 1);

			if (DisplayOnly)
			{
				ctlExtDesk_DateTimePicker.ReadOnly = true;
			}

			AdjBlockSize(ctlExtDesk_DateTimePicker, 1, 1);

			if (flgNewL)
			{
				NewLine();
			}

			if (EventHandler_ActivatePage != null)
			{
				ctlExtDesk_DateTimePicker.RegisterValueChanged(EventHandler_ActivatePage);
			}

			return ctlExtDesk_DateTimePicker;
		}
	}
}
