/*
 * Builds and manages a WinForms tool strip whose items are added through Add methods that share
 * two switches: HideText drops a button's label when it has an image, and HideWhileCreating makes
 * each new item start hidden. AddButton_ShowAdvanced inserts a two-state toggle and then turns
 * HideWhileCreating on, so items added after it form a hidden advanced group. OnClickShowAdvanced
 * shows or hides that group by walking the items back to the toggle. The strip's base Tag holds an
 * extension object, and the public Tag is redirected into it. Anchoring goes to PanelContainer
 * when one is set, and developer mode adds a context menu for property and settings dialogs.
 */
using ExtCore;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    #region class ExtDesk_ToolStrip

	public class ExtDesk_ToolStrip : ToolStrip
	{
		#region instance variables

		/// <summary>
		/// When true, Add methods that take an image pass a null label so the button shows only its
		/// icon; buttons without an image keep their label.
		/// </summary>
		public bool		HideText;
		/// <summary>
		/// When true, every item created by the Add methods that check it starts hidden;
		/// AddButton_ShowAdvanced turns it on so later items belong to the advanced group.
		/// </summary>
		public bool		HideWhileCreating;
		public bool		Processing;

		/// <summary>
		/// The two-state toggle made by AddButton_ShowAdvanced; ShowAdvancedToolStrip and
		/// HideAdvancedToolStrip stop at it, so only items after it count as advanced.
		/// </summary>
		public ExtDesk_ToolStripButton		ctlShowAdvanced;

		// allowing for a separate interceptor for advanced state changed, otherwise a call to show advanced would cause a recursive loop
		private EventHandler EventHandler_AdvancedStateChanged;

		public ExtDesk_ToolStripPanel		ToolStripPanel;
		/// <summary>
		/// When set, the anchor methods and AlignContainerRightSide move this container rather than
		/// the strip itself.
		/// </summary>
		public ExtDesk_Panel				PanelContainer;

		private ExtDesk_ToolStripMenuItem	MenuItemPropertiesStrip;

		#endregion
		#region constructors and destructors

		public ExtDesk_ToolStrip(ExtCore_Context context)
		{
			this.context = context;
			
			base.Tag = new ExtDesk_Control_Extension(context, this);
			Cursor = Cursors.Default;

			SetupContextMenu();
		}

		#endregion

		public ExtCore_Context context { get; set; }

		/// <summary>
		/// Relies on base Tag holding the object set in the constructor; anything else assigned to
		/// base Tag would break this cast.
		/// </summary>
		public ExtDesk_Control_Extension Extension
		{
			get
			{
				return (ExtDesk_Control_Extension)base.Tag;
			}
		}

		/// <summary>
		/// Hides the inherited Tag so caller data goes into Extension.Tag and base Tag stays free
		/// for the extension object.
		/// </summary>
		public new object Tag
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

		#region methods

		public ExtDesk_ToolStripButton AddAsyncButton(String strLabel, String StrToolTip, Image image, AsyncEventHandler asynceventhandler)
		{
			if (HideText && (image != null))
			{
				strLabel = null;
			}

			ExtDesk_ToolStripButton toolstripbutton = new ExtDesk_ToolStripButton(context, strLabel, image, asynceventhandler)
			{
				ToolTipText = StrToolTip
			};

			if (HideWhileCreating)
			{
				toolstripbutton.Visible = false;
			}

			Items.Add(toolstripbutton);
			return toolstripbutton;
		}

		/// <summary>
		/// Unlike the other Add methods, the item is always added visible and the handler is
		/// attached straight to Click.
		/// </summary>
		public ExtDesk_ToolStripDropDownButton AddMenuButton(Image image, String StrToolTip, EventHandler eventhandler)
		{
			ExtDesk_ToolStripDropDownButton toolstripdropdownbutton = new ExtDesk_ToolStripDropDownButton(context)
			{
				Image = image,
				ToolTipText = StrToolTip
			};
			toolstripdropdownbutton.Click += eventhandler;
			Items.Add(toolstripdropdownbutton);
			return toolstripdropdownbutton;
		}

		public ExtDesk_ToolStripButton AddButton(String strLabel, String StrToolTip, Image image, EventHandler eventhandler)
		{
			if (HideText && (image != null))
			{
				strLabel = null;
			}

			ExtDesk_ToolStripButton toolstripbutton = new ExtDesk_ToolStripButton(context, strLabel, image, eventhandler)
			{
				ToolTipText = StrToolTip
			};

			if (HideWhileCreating)
			{
				toolstripbutton.Visible = false;
			}

			Items.Add(toolstripbutton);
			return toolstripbutton;
		}

		public ExtDesk_ToolStripButton AddButton(String strLabel, String StrToolTip, Image image, AsyncEventHandler asynceventhandler)
		{
			if (HideText && (image != null))
			{
				strLabel = null;
			}

			ExtDesk_ToolStripButton toolstripbutton = new ExtDesk_ToolStripButton(context, strLabel, image, asynceventhandler)
			{
				ToolTipText = StrToolTip
			};

			if (HideWhileCreating)
			{
				toolstripbutton.Visible = false;
			}

			Items.Add(toolstripbutton);
			return toolstripbutton;
		}

		/// <summary>
		/// objTag ends up in the button's Extension.Tag through the button's redirected Tag
		/// property.
		/// </summary>
		public ExtDesk_ToolStripButton AddButton(String strLabel, String StrToolTip, Image image, EventHandler eventhandler, object objTag)
		{
			if (HideText && (image != null))
			{
				strLabel = null;
			}

			ExtDesk_ToolStripButton toolstripbutton = new ExtDesk_ToolStripButton(context, strLabel, image, eventhandler)
			{
				ToolTipText = StrToolTip,
				Tag = objTag
			};

			if (HideWhileCreating)
			{
				toolstripbutton.Visible = false;
			}

			Items.Add(toolstripbutton);
			return toolstripbutton;
		}

		/// <summary>
		/// Builds a two-state button: SetModal stores the off and on tooltips and icons, and the
		/// button starts in the off state with bitmapOff and strTooltipOff. HideText is tested
		/// against bitmapOff only.
		/// </summary>
		public ExtDesk_ToolStripButton AddButton(String strLabel, String strTooltipOff, String strTooltipOn, Bitmap bitmapOff, Bitmap bitmapOn, EventHandler eventhandler)
		{
			if (HideText && (bitmapOff != null))
			{
				strLabel = null;
			}

			ExtDesk_ToolStripButton button = new ExtDesk_ToolStripButton(context, strLabel, bitmapOff, eventhandler);
			button.SetModal(strTooltipOff, strTooltipOn, bitmapOff, bitmapOn);

			button.ToolTipText = strTooltipOff;

			if (HideWhileCreating)
			{
				button.Visible = false;
			}

			Items.Add(button);
			return button;
		}

		/// <summary>
		/// AddSeparator may add nothing if the strip is empty or already ends in a separator.
		/// HideWhileCreating is switched on only after the toggle is added, so the toggle stays
		/// visible while every item added later starts hidden until the toggle is checked.
		/// </summary>
		public void AddButton_ShowAdvanced()
		{
			AddSeparator();
			ctlShowAdvanced = AddButton(null, "Show advanced functions.", "Hide advanced functions.", ExtDesk_Icon.last_track_blue16, ExtDesk_Icon.first_track_blue16, OnClickShowAdvanced);
			this.HideWhileCreating = true;
		}

		public ExtDesk_ToolStripCheckBox AddCheckBox(String strLabel, String StrToolTip)
		{
			ExtDesk_ToolStripCheckBox toolstripbox = new ExtDesk_ToolStripCheckBox(context);
			toolstripbox.CheckBox.Text = strLabel;

			toolstripbox.ToolTipText = StrToolTip;

			if (HideWhileCreating)
			{
				toolstripbox.Visible = false;
			}

			Items.Add(toolstripbox);
			return toolstripbox;
		}

		public ExtDesk_ToolStripCheckBox AddCheckBox(String strLabel, int intWidth)
		{
			ExtDesk_ToolStripCheckBox toolstripbox = new ExtDesk_ToolStripCheckBox(context);
			toolstripbox.CheckBox.Text = strLabel;

			if (HideWhileCreating)
			{
				toolstripbox.Visible = false;
			}

			Items.Add(toolstripbox);
			return toolstripbox;
		}

		/// <summary>
		/// Defaults to a width of 55.
		/// </summary>
		public ExtDesk_ToolStripComboBox AddComboBox()
		{
			return AddComboBox(null, 55);
		}

		public ExtDesk_ToolStripComboBox AddComboBox(int intWidth)
		{
			return AddComboBox(null, intWidth);
		}

		public ExtDesk_ToolStripComboBox AddComboBox(EventHandler eventhandler, int intWidth)
		{
			ExtDesk_ToolStripComboBox toolstripbox = new ExtDesk_ToolStripComboBox(context);

			// AutoSize is turned off so the fixed width is kept.
			toolstripbox.AutoSize = false;
			toolstripbox.Width = intWidth;

			if (HideWhileCreating)
			{
				toolstripbox.Visible = false;
			}

			Items.Add(toolstripbox);
			return toolstripbox;
		}

		public ExtDesk_ToolStripDropDownButton AddDropDownButton(String strLabel, String StrToolTip)
		{
			ExtDesk_ToolStripDropDownButton toolstripdropdownbutton = new ExtDesk_ToolStripDropDownButton(context, strLabel);
			toolstripdropdownbutton.ToolTipText	= StrToolTip;

			if (HideWhileCreating)
			{
				toolstripdropdownbutton.Visible = false;
			}

			Items.Add(toolstripdropdownbutton);
			return toolstripdropdownbutton;
		}

		public ExtDesk_ToolStripDropDownButton AddDropDownButton(String strLabel, String StrToolTip, Image image)
		{
			ExtDesk_ToolStripDropDownButton toolstripdropdownbutton = new ExtDesk_ToolStripDropDownButton(context, strLabel);
			toolstripdropdownbutton.ToolTipText	= StrToolTip;
			toolstripdropdownbutton.Image		= image;

			if (HideWhileCreating)
			{
				toolstripdropdownbutton.Visible = false;
			}

			Items.Add(toolstripdropdownbutton);
			return toolstripdropdownbutton;
		}

		public ExtDesk_ToolStripButton AddHelpButton(String strName, EventHandler eventhandler)
		{
			ExtDesk_ToolStripButton button = AddButton(null, "Display help information.", ExtDesk_Icon.help16, eventhandler);
			button.Enabled = context.@global.IsHelpPresent(strName);
			return button;
		}

		public ExtDesk_ToolStripIntegerBox AddIntegerBox(String StrToolTip)
		{
			ExtDesk_ToolStripIntegerBox toolstripbox = new ExtDesk_ToolStripIntegerBox(context);

			toolstripbox.ToolTipText = StrToolTip;

			if (HideWhileCreating)
			{
				toolstripbox.Visible = false;
			}

			Items.Add(toolstripbox);
			return toolstripbox;
		}

		/// <summary>
		/// A null tooltip falls back to the label text; an empty string is kept as given.
		/// </summary>
		public ExtDesk_ToolStripLabel AddLabel(String strLabel, String StrToolTip)
		{
			ExtDesk_ToolStripLabel toolstriplabel = new ExtDesk_ToolStripLabel(context);
			toolstriplabel.Text = strLabel;

			if (StrToolTip == null)
			{
				StrToolTip = strLabel;
			}

			toolstriplabel.ToolTipText = StrToolTip;

			if (HideWhileCreating)
			{
				toolstriplabel.Visible = false;
			}

			Items.Add(toolstriplabel);
			return toolstriplabel;
		}

		public ExtDesk_ToolStripMenuItem AddMenuItem(String strLabel, String StrToolTip)
		{
			ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem(context, strLabel);
			toolstripmenuitem.ToolTipText = StrToolTip;

			if (HideWhileCreating)
			{
				toolstripmenuitem.Visible = false;
			}

			Items.Add(toolstripmenuitem);
			return toolstripmenuitem;
		}

		/// <summary>
		/// Returns null instead of adding when IsSeparatorNeeded says no, so callers must allow for
		/// a null result; this keeps a separator from leading the strip or following another.
		/// </summary>
		public ExtDesk_ToolStripSeparator AddSeparator()
		{
			if (!IsSeparatorNeeded())
			{
				return null;
			}
			
			ExtDesk_ToolStripSeparator toolstripseparator = new ExtDesk_ToolStripSeparator(context);

			if (HideWhileCreating)
			{
				toolstripseparator.Visible = false;
			}

			Items.Add(toolstripseparator);
			return toolstripseparator;
		}

		public ExtDesk_ToolStripSplitButton AddSplitButton(String strLabel, String StrToolTip, Image image, EventHandler eventhandler)
		{
			ExtDesk_ToolStripSplitButton button = new ExtDesk_ToolStripSplitButton(context);

			button.Text = strLabel;
			button.ToolTipText = StrToolTip;
			button.Image = image;
			button.RegisterButtonClick (eventhandler);

			if (HideWhileCreating)
			{
				button.Visible = false;
			}

			Items.Add(button);
			return button;
		}

		public ExtDesk_ToolStripSplitButton AddSplitButton(String strLabel, String StrToolTip, Image image, AsyncEventHandler asynceventhandler)
		{
			ExtDesk_ToolStripSplitButton button = new ExtDesk_ToolStripSplitButton(context);

			button.Text = strLabel;
			button.ToolTipText = StrToolTip;
			button.Image = image;
			button.RegisterButtonClick (asynceventhandler);

			if (HideWhileCreating)
			{
				button.Visible = false;
			}

			Items.Add(button);
			return button;
		}

		public ExtDesk_ToolStripTextBox AddTextBox(String StrToolTip)
		{
			ExtDesk_ToolStripTextBox toolstripbox = new ExtDesk_ToolStripTextBox(context);

			toolstripbox.ToolTipText = StrToolTip;

			if (HideWhileCreating)
			{
				toolstripbox.Visible = false;
			}

			Items.Add(toolstripbox);
			return toolstripbox;
		}

		/// <summary>
		/// Right-aligns the container with control: for control.Right 500 and a container width
		/// 120, Left becomes 380. Needs PanelContainer to be set.
		/// </summary>
		public void AlignContainerRightSide(Control control)
		{
			PanelContainer.Left = control.Right - PanelContainer.Width;
		}

		/// <summary>
		/// When the strip sits in PanelContainer, the container is anchored instead so the strip
		/// moves with it; the other Anchor methods follow the same rule.
		/// </summary>
		public void AnchorAllButBottom()
		{
			if (PanelContainer == null)
			{
				ExtDesk_Control_ExtensionMethods.AnchorAllButBottom(this);
				return;
			}

			PanelContainer.AnchorAllButBottom();
		}

		public void AnchorAllSides()
		{
			if (PanelContainer == null)
			{
				ExtDesk_Control_ExtensionMethods.AnchorAllSides(this);
				return;
			}

			PanelContainer.AnchorAllSides();
		}

		public void AnchorRight()
		{
			if (PanelContainer == null)
			{
				ExtDesk_Control_ExtensionMethods.AnchorRight(this);
				return;
			}

			PanelContainer.AnchorRight();
		}

		public void AnchorTopRight()
		{
			if (PanelContainer == null)
			{
				ExtDesk_Control_ExtensionMethods.AnchorTopRight(this);
				return;
			}

			PanelContainer.AnchorTopRight();
		}

		/// <summary>
		/// Menu items are added only in developer mode, and SetupContextMenu checks the same flag,
		/// so outside developer mode the strip gets no context menu.
		/// </summary>
		public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
		{
			ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);

			if (context.@global.Developer)
			{
				MenuItemPropertiesStrip			= contextmenustrip.CreateMenuItem("[Internal] ToolStrip Properties...", null, OnClickControlProperties);
				MenuItemPropertiesStrip.Image	= ExtDesk_Icon.properties16;
				contextmenustrip.CreateMenuItem("[Internal] ToolStrip Settings...", null, OnClickSettings);
			}

			return contextmenustrip;
		}

		/// <summary>
		/// Repeated calls return early through the IsDisposed check. With disposing true, the
		/// extension is deregistered and the advanced-state handler is cleared before the base
		/// dispose.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (IsDisposed)
				return;

			if (disposing)                                                      // if we are disposing of the resources (as opposed to the Garbage Collector)
			{
				Extension.Deregister();		// remove ourselves from the global list of ExtDesk_Control objects

				if (EventHandler_AdvancedStateChanged != null)
				{
					EventHandler_AdvancedStateChanged -= EventHandler_AdvancedStateChanged;
				}
			}

			base.Dispose(disposing);                                            // dispose

			return;
		}
		/// <summary>
		/// Walks from the last item back toward the front and hides each one until it reaches
		/// ctlShowAdvanced, so only items after the toggle are hidden and index 0 is never touched.
		/// Requires AddButton_ShowAdvanced to have run first.
		/// </summary>
		public void HideAdvancedToolStrip()
		{
			for (int x = Items.Count - 1; x >= 1; x--)		// skip the first item
			{
				ToolStripItem obj = Items[x];

				if (obj == ctlShowAdvanced)
					break;

				obj.Visible = false;
			}

			// While this flag is set the button's click wrappers return at once, so updating the
			// toggle's state here cannot re-enter OnClickShowAdvanced.
			ctlShowAdvanced.Extension.SkipEventProcessing = true;
			ctlShowAdvanced.Checked = false;
			ctlShowAdvanced.Extension.SkipEventProcessing = false;
		}

		/// <summary>
		/// Returns true for every name.
		/// </summary>
		public bool IsHelpPresent(String strName)
		{
			return true;
		}

		/// <summary>
		/// False for an empty strip or when the last item is already a separator, true otherwise.
		/// </summary>
		public bool IsSeparatorNeeded()
		{
			if (Items.Count == 0)
				return false;

			if (Items[Items.Count - 1] is ExtDesk_ToolStripSeparator)
				return false;

			return true;
		}

		/// <summary>
		/// Opens a modal property grid for this strip, then a second one for ToolStripPanel when it
		/// is set. TopLevelControl must be an ExtDesk_Form for the casts to succeed.
		/// </summary>
		public void OnClickControlProperties(object sender, EventArgs eventargs)
		{
			ExtDesk_Compact_PropertyGrid compact = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)TopLevelControl, this);
			compact.LaunchAsModalDialog();
			compact.FreeResources();

			if (ToolStripPanel != null)
			{
				ExtDesk_Compact_PropertyGrid compact2 = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)TopLevelControl, ToolStripPanel);
				compact2.LaunchAsModalDialog();
				compact2.FreeResources();
			}
		}

		public void OnClickSettings(object sender, EventArgs eventargs)
		{
			ExtDesk_Compact_ToolStripSettings compact = new ExtDesk_Compact_ToolStripSettings(context, this)
			{
				toolstripSettings = this
			};

			compact.LaunchAsModalDialog();
			compact.FreeResources();
		}

		/// <summary>
		/// The button's click wrapper flips the modal state before calling this handler, so Checked
		/// already holds the new state: an unchecked toggle clicked once reads true here and the
		/// advanced items are shown. The single registered state-change handler runs after the
		/// visibility change.
		/// </summary>
		public void OnClickShowAdvanced(object sender, EventArgs eventargs)
		{
			if (ctlShowAdvanced.Checked)
			{
				ShowAdvancedToolStrip();
			}
			else
			{
				HideAdvancedToolStrip();
			}

			EventHandler_AdvancedStateChanged?.Invoke(sender, eventargs);
		}

		/// <summary>
		/// Only one handler may be registered; a second call throws while the first is still set.
		/// </summary>
		public void RegisterAdvancedStateChanged(EventHandler eventhandler)
		{
			if (EventHandler_AdvancedStateChanged != null)
				throw new ExtCore_Exception(null);

			EventHandler_AdvancedStateChanged += eventhandler;
		}

		/// <summary>
		/// Expects at least one item; on an empty strip RemoveAt receives -1 and throws.
		/// </summary>
		public void RemoveLastItem()
		{
			Items.RemoveAt(Items.Count - 1);
		}

		public void SetupContextMenu()
		{
			if (context.@global.Developer)
			{
				this.SetContextMenuStrip(CreateContextMenuStrip());
			}

			return;
		}

		/// <summary>
		/// Mirrors HideAdvancedToolStrip: walking back from the end, items after ctlShowAdvanced
		/// are made visible, and the toggle is set checked with event processing suppressed.
		/// </summary>
		public void ShowAdvancedToolStrip()
		{
			for (int x = Items.Count - 1; x >= 1; x--)		// skip the first item
			{
				ToolStripItem item = Items[x];

				if (item == ctlShowAdvanced)
					break;

				item.Visible = true;
			}

			ctlShowAdvanced.Extension.SkipEventProcessing = true;
			ctlShowAdvanced.Checked = true;
			ctlShowAdvanced.Extension.SkipEventProcessing = false;
		}

		#endregion
	}

	#endregion
}
