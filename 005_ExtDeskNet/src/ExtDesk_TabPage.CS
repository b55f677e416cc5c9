using System.Windows.Forms;

using System.Drawing;
using ExtCore;

namespace ExtDeskNet
	{
	//*****************************************************************************

	public class ExtDesk_TabPage : TabPage
		{
		//*****************************************************************************
		// Properties
		//*****************************************************************************

		public ExtCore_Context context
			{
			get;
			set;
			}

		public ExtDesk_Global globalDesk
			{
			get;
			set;
			}


		public ExtDesk_Control_Extension Extension
			{
			get { return (ExtDesk_Control_Extension)base.Tag; }
			}

		public new object Tag
			{
			get { return Extension.Tag; }
			set { Extension.Tag = value; }
			}


		public new ExtDesk_ContextMenuStrip ContextMenuStrip
			{
			get { return base.ContextMenuStrip as ExtDesk_ContextMenuStrip; }
			set { base.ContextMenuStrip = value; }
			}

		public ExtDesk_TabControl TabControl
			{
			get { return (ExtDesk_TabControl)Parent; }
			}

		//*****************************************************************************
		// Public Data
		//*****************************************************************************

		public bool IsPartOfTabPageCollection;
		public bool DesignAsPanel;

		public bool FlgActive;

		public bool OnPaintActive;
		public bool PageBuilt;
		public bool SkipEventProcessing;


		public ExtDesk_ToolStripMenuItem MenuItemPropertiesStrip;


		public ExtCore_Delegate_NoParms EventHandler_PrepareAfter; // Delegate for Event Handler (Invoked by OnTimerElapse)
		public ExtCore_Delegate_NoParms Delegate_Selected; // Delegate for Event Handler
		public ExtCore_Delegate_NoParms_ReturnBool EventHandler_IsDataPresent; // Delegate for Event Handler
		public AsyncBuildTabPageDelegate AsyncEventHandler_BuildPage; // Delegate for Event Handler
		public ExtDesk_Delegate_TabPage EventHandler_BuildPage; // Delegate for Event Handler
		public ExtDesk_Delegate_TabPage EventHandler_RefreshContents; // Delegate for Event Handler

		public ExtDesk_Forms_Timer FormsTimer;

		public ExtDesk_Layout layout;

		public ExtDesk_Panel PanelForm; // Default area for section
		public ExtCore_SmartLabel SmartLabel;

		public int LastTabItemFontUsed;
		public int TabPageId;

		public object Tag2;

		public Control FirstControl; // Must skip all child controls in panel
		public Control LastControl; // Must include all child controls in panel

		//*****************************************************************************
		// Constructor
		//*****************************************************************************

		public ExtDesk_TabPage (ExtCore_Context context)
			{
			//===========================================================================

			this.context = context;

			this.globalDesk = context.GlobalDesk();

			base.Tag = new ExtDesk_Control_Extension (context, this);
			this.AutoScroll = true;
			SetupContextMenu();
			this.SetStyle (ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.DoubleBuffered = true;
			}

		//*****************************************************************************

		public ExtDesk_TabPage (ExtCore_Context context, string strText)
			{
			//===========================================================================
			// Instantiate a tabpage with the specified text
			//===========================================================================

			this.context = context;

			base.Tag = new ExtDesk_Control_Extension (context, this);
			SetText (strText);
			this.AutoScroll = true;
			SetupContextMenu();
			this.SetStyle (ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.DoubleBuffered = true;
			}

		//*****************************************************************************

		public ExtDesk_TabPage (ExtCore_Context context, string strText, ExtDesk_Panel panel)
			{
			//===========================================================================
			// Instantiate a tabpage with the specified text and panel design
			//===========================================================================

			this.context = context;

			base.Tag = new ExtDesk_Control_Extension (context, this);
			SetText (strText);
			this.AutoScroll = false;
			PlacePanel (panel);
			SetupContextMenu();
			this.SetStyle (ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.DoubleBuffered = true;
			}

		//*****************************************************************************
		// Context Menu
		//*****************************************************************************

		public virtual ExtDesk_ContextMenuStrip CreateContextMenuStrip()
			{
			//===========================================================================
			// Create a context menu
			//===========================================================================

			ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);

			if (context.global.Developer)
				{
				MenuItemPropertiesStrip = contextmenustrip.CreateMenuItem("[Internal] TabPage Properties...", null, OnControlProperties);
				MenuItemPropertiesStrip.Image = ExtDesk_Icon.properties16;

				contextmenustrip.CreateDivider();
				contextmenustrip.CreateMenuItem("[Internal] Dump", null, OnClickDump);
				}

			return contextmenustrip;
			}
		
		//*****************************************************************************
		// Delegate Processing
		//*****************************************************************************

		public void RegisterAsyncBuildPage (AsyncBuildTabPageDelegate delegatetabpage)
			{
			//===========================================================================
			// Register the Asynchronous BuildPage Event Handler
			//===========================================================================

			if (AsyncEventHandler_BuildPage != null)
				throw new ExtCore_Exception ("BuildPage event handler already registered.");

			AsyncEventHandler_BuildPage = delegatetabpage;
			}

		//*****************************************************************************

		public void RegisterBuildPage (ExtDesk_Delegate_TabPage delegatetabpage)
			{
			//===========================================================================
			// Register the BuildPage Event Handler
			//===========================================================================

			if (EventHandler_BuildPage != null)
				throw new ExtCore_Exception ("BuildPage event handler already registered.");

			EventHandler_BuildPage += delegatetabpage;
			}

		//*****************************************************************************

		public void RegisterIsDataPresent (ExtCore_Delegate_NoParms_ReturnBool delegatenoparmsreturnbool)
			{
			//===========================================================================
			// Register the IsDataPresent event handler
			//===========================================================================
			
			if (EventHandler_IsDataPresent != null)
				throw new ExtCore_Exception();

			EventHandler_IsDataPresent += delegatenoparmsreturnbool;
			}
		//*****************************************************************************

		public void RegisterPrepareAfter (ExtCore_Delegate_NoParms delegatenoparms)
			{
			//===========================================================================
			// Register the PrepareAfter event handler
			//===========================================================================

			if (EventHandler_PrepareAfter != null)
				throw new ExtCore_Exception ("PrepareAfter event handler already registered.");

			EventHandler_PrepareAfter += delegatenoparms;
			}
		//*****************************************************************************

		public void RegisterRefreshContents (ExtDesk_Delegate_TabPage delegatetabpage)
			{
			//===========================================================================
			// Register the RefreshContents event handler
			//===========================================================================

			if (EventHandler_RefreshContents != null)
				throw new ExtCore_Exception ("RefreshContents event handler already registered.");

			EventHandler_RefreshContents += delegatetabpage;
			}
		//*****************************************************************************

		protected override void Dispose (bool disposing)
			{
			//===========================================================================
			// Dispose of all resources held by the tab page instance
			//===========================================================================

			if (IsDisposed)
				return;
			
			if (disposing)
				{
				Extension.Deregister();
				Delegate_Selected = null;
				EventHandler_IsDataPresent = null;
				EventHandler_BuildPage = null;
				EventHandler_RefreshContents = null;
				}

			base.Dispose (disposing);
			}

		//*****************************************************************************
		// General
		//*****************************************************************************

		public ExtDesk_Layout OpenLayout()
			{
			//===========================================================================
			// Launch a layout to design the contents of the tab page
			//===========================================================================

			layout            = new ExtDesk_Layout (context, this);
			layout.DesignAsPanel = DesignAsPanel;
			layout.panelLayout = PanelForm;

			return layout;
			}

		//*****************************************************************************

		public void CloseLayout()
			{
			//===========================================================================
			// End processing associated with the layout manager
			//===========================================================================

			if (layout == null)
				ExtDesk_Util.DisplayError (this, "Attempt to close layout manager, but it had never been open");

			layout.SizeVerticalSeparators();

			layout.EventHandler_ActivatePage = null;
			layout.Initializing = false;
			}
		
		//*****************************************************************************

		public ExtDesk_Panel CreatePanel()
			{
			//===========================================================================
			// Create a default area for positioning other controls
			//===========================================================================

			return CreatePanel (true);
			}

		//*****************************************************************************

		public ExtDesk_Panel CreatePanel (bool flgProvideMargin)
			{
			//===========================================================================
			// Create a default area for positioning other controls
			//===========================================================================

			ExtDesk_Panel panel = new ExtDesk_Panel (context);

			if (flgProvideMargin)
				{
				panel.Left   = 5;
				panel.Top    = 5;
				panel.Width  = Width - 10;
				panel.Height = Height - 10;
				}
			else
				{
				panel.Left   = 0;
				panel.Top    = 0;
				panel.Width  = Width;
				panel.Height = Height;
				}

			panel.AnchorAllSides();

			Controls.Add (panel);

			return panel;
			}

		//*****************************************************************************

		public ExtDesk_TabControl CreateTabControl()
			{
			//===========================================================================
			// Create a tab control with 5 padding and 10 horizontal spacing
			//===========================================================================

			int intHorzSpace = 10;
			int intVertSpace =  5;

			ExtDesk_TabControl tabctlResult = new ExtDesk_TabControl (context);

			tabctlResult.Left   = intHorzSpace;
			tabctlResult.Top    = intVertSpace;
			tabctlResult.Width  = Width  - intHorzSpace;
			tabctlResult.Height = Height - intVertSpace;

			PlaceControl (tabctlResult);

			return tabctlResult;
			}

		//*****************************************************************************

		public void DrawTabItem()
			{
			//===========================================================================
			// Draw the contents of the tab item with background and label
			//===========================================================================

			if (Disposing)
				return;

			TabControl.DrawTabItem (this);
			}

		//*****************************************************************************

		public void DrawTabItem (bool flgDrawParents)
			{
			//===========================================================================
			// Draw the contents of the tab item with background and label optionally
			// including the parent tab items
			//===========================================================================

			if (Disposing)
				return;

			TabControl.DrawTabItem (this);

			if (Disposing)
				return;

			if (flgDrawParents)
				TabControl.DrawParentTab (true);
			}

		//*****************************************************************************

		public void DrawTabItemIfNeeded()
			{
			//===========================================================================
			// Draw the contents of the tab item with background and label
			//===========================================================================
			// This will be redundent if the items have already been drawn but is needed
			// to properly draw tab items that are not visible

			if (Disposing)
				return;

			int intIndex    = TabControl.GetPageIndex (this);
			int intFontCode = GetFontNumberNeeded (intIndex);

			if (LastTabItemFontUsed == intFontCode)
				return; // Don't repeat if already drawn, but need this for unvisited items

			var graphics = TabControl.CreateGraphics();

			try
				{
				TabControl.DrawTabItem (graphics, intIndex, intFontCode);
				}
			finally
				{
				graphics.Dispose();
				}

			TabControl.DrawParentTab (true);
			}

		//*****************************************************************************

		public void DrawTabItemsForContainedTabControls()
			{
			//===========================================================================
			// Draw tab items for contained tab control
			//===========================================================================
			// This gets managed in the timer that sometimes gets used in an
			// OnActivatePage situation.

			if (Disposing)
				return;
			
			foreach (Control ctl in Controls)
				if (ctl is ExtDesk_TabControl)
					((ExtDesk_TabControl)ctl).DrawTabItems();
			}

		//*****************************************************************************

		public int GetFontNumberNeeded (int intIndex)
			{
			//===========================================================================
			// Return the font number based on whether this if the active tab
			//===========================================================================

			int intResult;

			if (intIndex == TabControl.SelectedIndex)
				{
				// Active Tab

				if (TabControl.DataPresentSupport)
					{
					if (IsDataPresent())
						intResult = 53252; // Raised Font, Bold, with content present
					else
						intResult = 53251; // Raised Font, Bold, without content present
					}
				else
					intResult = 53251; // Raised Font, Bold, without content present
				}
			else
				{
				// Non-Active Tab = Raised Font Setting

				if (TabControl.DataPresentSupport)
					{
					if (IsDataPresent())
						intResult = 53250; // Without Bold, with content present
					else
						intResult = 53249; // Without Bold, without content present
					}
				else
					intResult = 53249; // Without Data Present Support			
				}

			return intResult;
			}

		//*****************************************************************************

		public Size GetSizeUsed (int intPadX, int intPadY)
			{
			//===========================================================================
			// Return the area occupied by the child controls including padding
			//===========================================================================

			int intRight  = 0;
			int intBottom = 0;
			int intWidth  = intPadX;
			int intHeight = intPadY;

			foreach (Control ctl in Controls)
				{
				if (ctl == null)
					continue;

				intRight = ctl.Right - AutoScrollPosition.X + intPadX;

				if (intRight > intWidth)
					intWidth = intRight;

				intBottom = ctl.Bottom - AutoScrollPosition.Y + intPadY;

				if (intBottom > intHeight)
					intHeight = intBottom;
				}

			return new Size (intWidth, intHeight);
			}

		//*****************************************************************************

		public static bool IsBuilt (ExtDesk_TabPage tabpage)
			{
			//===========================================================================
			// Determine whether the tabpage has been constructed yet
			//===========================================================================

			if (tabpage == null)
				return false;

			return tabpage.PageBuilt;
			}

		//*****************************************************************************

		public virtual bool IsDataPresent() // To be implemented in subclass
			{
			//===========================================================================
			// Determine whether there are input controls with data on the tabpage
			//===========================================================================

			if (EventHandler_IsDataPresent != null)
				return EventHandler_IsDataPresent();
			
			// Otherwise, use the default algorithm on the control list
			return ExtDesk_Control_Util.IsDataPresent (this.Controls);
			}

		//*****************************************************************************

		public virtual bool IsPageActive() // To be implemented in subclass
			{
			//===========================================================================
			// Indicate whether to process OnPaint events
			//===========================================================================

			return true;
			}

		//*****************************************************************************

		public void OnActivatePage (object sender, System.EventArgs evArgs)
			{
			//===========================================================================
			// Preliminary processing for tab selection event
			//===========================================================================

			DrawTabItemIfNeeded(); // Draw the tab item if it hasn't been drawn yet
			}

		//*****************************************************************************

		protected void OnClickDump (object sender, System.EventArgs evArgs)
			{
			//===========================================================================
			// Miscellaneous Debugging Support
			//===========================================================================

			ExtDesk_Card_Dump card = new ExtDesk_Card_Dump (context);

			card.Text = "Tabpage \"" + Text + "\" Dump";

			card.Prepare();

			card.ctlDump.richtextbox.Text = ExtDesk_Control.GetDump (context, this, "tabpage");

			card.LaunchAsModelessDialog (globalDesk.MdiParent);
			}

		//*****************************************************************************
		
		public void OnClickRenameSmartLabel (object sender, System.EventArgs eventargs)
			{
			//===========================================================================
			// Allow the user to rename a user label
			//===========================================================================

			if (SmartLabel == null)
				return;

			if (!SmartLabel.IsEditable)
				{
				System.Windows.Forms.MessageBox.Show ("You currently do not have permissions to rename this label.");
				return;
				}

			ExtDesk_Compact_RenameSmartLabel compact = new ExtDesk_Compact_RenameSmartLabel (context, this, SmartLabel);

			compact.LaunchAsModalDialog();

			try
				{
				if (compact.DialogResult == DialogResult.Cancel)
					return;

				Text = compact.ctlNameNew.Text.TrimEnd();
				}
			finally
				{
				compact.FreeResources();
				}
			}
		
		//*****************************************************************************

		public void OnControlProperties (object sender, System.EventArgs eventargs)
			{
			//===========================================================================
			// Launch the Properties Grid compact window
			//===========================================================================

			ExtDesk_Compact_PropertyGrid compactpropertygrid = new ExtDesk_Compact_PropertyGrid (context, (ExtDesk_Form)TopLevelControl, this);

			compactpropertygrid.LaunchAsModalDialog();

			compactpropertygrid.FreeResources();
			}

		//*****************************************************************************

		protected override void OnPaint (System.Windows.Forms.PaintEventArgs painteventargs)
			{
			//===========================================================================
			// Render the contents of this tabpage once control has been set
			//===========================================================================
			// When xp visual styles are inactivated, OnPaint will fire before the
			// containing Parent TabControl Draws the Tab Prior to Activating the
			// Page.

			if (OnPaintActive) // Protect against repeated firings
				{
				base.OnPaint (painteventargs);
				return;
				}

			OnPaintActive = true;

			try
				{
				if (!context.global.Application.RenderWithVisualStyles)
					{
					base.OnPaint (painteventargs);

					if (PageBuilt)
						{
						if (EventHandler_RefreshContents != null)
							EventHandler_RefreshContents (this);
						}
					else
						if (EventHandler_BuildPage != null) 
							{
							try
								{
								EventHandler_BuildPage (this);

								if (EventHandler_PrepareAfter != null)
									{
									FormsTimer = new ExtDesk_Forms_Timer (context);
									FormsTimer.TaskToStart = new System.EventHandler (OnTimerElapse);
									FormsTimer.StartTimer (100);
									}
								}
							finally
								{
								PageBuilt = true;
								EventHandler_BuildPage = null; // Allow garbage collection
								}
							}

					return;
					}

				// With visual styles
				if (!PageBuilt)
					if (EventHandler_BuildPage != null) 
						{
						try
							{
							EventHandler_BuildPage (this);

							if (EventHandler_PrepareAfter != null)
								{
								FormsTimer = new ExtDesk_Forms_Timer (context);
								FormsTimer.TaskToStart = new System.EventHandler (OnTimerElapse);
								FormsTimer.StartTimer (100);
								}
							}
						finally
							{
							PageBuilt = true;
							}
						}
				}

			catch (System.Exception e)
				{
				if (context.global.ShutdownRequested_UnableToReconnect)
					throw;

				ExtCore_Util.ProcessException_Core (context, e);
				}

			finally
				{
				OnPaintActive = false;
				}
			}
		
		//*****************************************************************************

		public void OnTimerElapse (object sender, System.EventArgs evArgs)
			{
			//===========================================================================
			// For use with OnPaint processing, the timer provides a means to return
			// control to the main program thread to complete the page build.
			//===========================================================================

			if (EventHandler_PrepareAfter != null)
				{
				EventHandler_PrepareAfter();
				EventHandler_PrepareAfter = null;
				}

			if (FormsTimer != null)
				{
				FormsTimer.Stop();
				FormsTimer.Dispose();
				FormsTimer = null;
				}
			}

		//*****************************************************************************

		public void PlaceControl (Control control)
			{
			//===========================================================================
			// Place a control with anchoring in all directions
			//===========================================================================

			control.Width  = Width;
			control.Height = Height;

			Controls.Add (control);

			control.AnchorAllSides();
			}

		//*****************************************************************************

		public void PlacePanel (ExtDesk_Panel panel)
			{
			//===========================================================================
			// Place a panel with anchoring in all directions
			//===========================================================================

			panel.Width  = Width;
			panel.Height = Height;

			Controls.Add (panel);

			panel.AnchorAllSides();
			}
		
		//*****************************************************************************

		public void SetText (string strText)
			{
			//===========================================================================
			// Set the text on the tab, prepending underscores for super centering
			//===========================================================================

			int intStringLength = strText.Length;

			if (intStringLength > 5) // Wildly guessing at the tab width
				{
				if (intStringLength <= 10)
					strText = "_" + strText;
				else
					if (intStringLength <= 20)
						strText = "__" + strText;
					else
						strText = "___" + strText;
				}

			Text = strText;
			}

		//*****************************************************************************

		public void SetupContextMenu()
			{
			//===========================================================================
			// Cause the context menu to appear wherever the user clicks right
			//===========================================================================

			if (context.global.Developer)
				this.SetContextMenuStrip (CreateContextMenuStrip());
			}

		//*****************************************************************************

		public void WriteConsole (string strSource)
			{
			ExtCore_Console.WriteLine (context, strSource + " - tabpage width = " +
				Width.ToString());

			ExtCore_Console.WriteLine (context, strSource + " - tabpage height = " +
				Height.ToString());

			ExtCore_Console.WriteLine (context, strSource + " - tabpage client width = " +
				ClientSize.Width.ToString());

			ExtCore_Console.WriteLine (context, strSource + " - tabpage client height = " +
				ClientSize.Height.ToString());
			}
		}
	}
//*****************************************************************************
