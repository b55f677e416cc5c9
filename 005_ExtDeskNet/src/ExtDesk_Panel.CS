namespace ExtDeskNet
{
	using System;
	using System.Data.SqlTypes;
	using System.Drawing;
	using System.IO;
	using System.Threading.Tasks;
	using System.Web;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	using System.Xml;
	using ExtCore;

/// <summary>Custom panel control which permits layout data in XML format.  This type of control can be embedded in any form, or in other panels.  It is often used when the form itself is being configured as a dialog box, or when the form itself is an mdi form, which uses a "tabbed board" as the layout container.  The "tabbed board" proved to be a relatively simple way to build a user interface, but it has its limitations when it comes to size and design.</summary>
public partial class ExtDesk_Panel : Panel
{

	/// <summary>Creates panel as a dialog box</summary>
	public ExtDesk_Panel(ExtCore_Context context)
	{
		this.context = context;
		this.globalDesk = context.GlobalDesk();

		base.Tag = new ExtDesk_Control_Extension(this.context, this);

		this.Cursor = Cursors.Default;

		this.SetStyle(
			ControlStyles.AllPaintingInWmPaint | 
			ControlStyles.UserPaint | 
			ControlStyles.ResizeRedraw | 
			ControlStyles.DoubleBuffer, true);
		this.DoubleBuffered = true;

		this.SetTheme(this.context);
	}


	/// <summary>Creates panel as part of a parent container, sometimes data can flow from the form into this instance.</summary>
	public ExtDesk_Panel(
		ExtCore_Context context,
		Control controlOwner)
	{
		this.context = context;
		base.Tag = new ExtDesk_Control_Extension(this.context, this);

		this.Cursor = Cursors.Default;

		if (controlOwner != null)
		{
			if (controlOwner is ExtDesk_Form)
			{
				this.formCreator = (ExtDesk_Form)controlOwner;
			}
			else if (controlOwner is ExtDesk_Panel)
			{
				ExtDesk_Panel panel = (ExtDesk_Panel)controlOwner;
				this.formCreator = panel.formContainer;
			}
			else
			{
				Form form = (Form)controlOwner.TopLevelControl;
				this.formCreator = (ExtDesk_Form)form;
			}
		}
	}


	public ExtCore_Context context { get; set; }
	public ExtDesk_Global globalDesk { get; set; }
	public bool HandlerActive_Scroll { get; set; }
	public bool BoundControlsUpdated { get; set; }
	public bool ControlsUpdated { get; set; }
	public bool DisableEditOperationsPerformed { get; set; }
	public bool ErrorOccurredDuringLoadBeforePaint { get; set; }
	public bool FixedSize { get; set; }
	public ExtDesk_ContextMenuStrip ContextMenuStrip
	{
		get
		{
			return base.ContextMenuStrip as ExtDesk_ContextMenuStrip;
		}
		set
		{
			base.ContextMenuStrip = value;
		}
	}
	public ExtDesk_ToolStripMenuItem MenuItem_CreateEditHelpStrip { get; set; }
	public ExtDesk_Control_Extension Extension
	{
		get
		{
			return (ExtDesk_Control_Extension)base.Tag;
		}
	}
	private bool HandlerActivated_Activated { get; set; }
	private bool HandlerActivated_LoadBeforePaint { get; set; }
	private bool HandlerActivated_UpdateOccurred { get; set; }
	public bool Initializing { get; set; }
	public ExtCore_Delegate_NoParms EventHandler_UpdateOccurred { get; set; }
	public object Tag //$NOTE - Tag existed in the base control but some derived classes use Tag for other purposes, so I have to accomodate that change.  I didn't want to go back and change any calls to Tag and move Tag to ExtDesk_Control_Extension -- so setting up Tag here is redirection rather than overriding.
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
	public ScrollEventHandler EventHandler_Scroll { get; set; }
	public bool PaintInProcess { get; set; }
	public bool PreventFormClose { get; set; }
	public bool ProcessingContextMenu { get; set; }
	public bool ProcessingScrollOperation { get; set; }
	public bool ShowContextMenu { get; set; }
	public bool SkipBind { get; set; }
	public decimal HeightAsFraction { get; set; }
	public ExtDesk_GroupBox GroupBox_Wrapper { get; set; }  //$NOTE - This represents a groupbox control that the panel usually resides within.  This is present in some cases in order to handmake a border using a track size of 10 pixels
	public ExtDesk_HelpInfo HelpInfo { get; set; }
	public ExtDesk_Layout Layout_Panel { get; set; }
	public ExtDesk_Panel PanelContainer { get; set; }
	public ExtDesk_Splitter Splitter_Panel { get; set; }
	/// <summary>This the height in pixels actually occupied by controls underneath this panel.  This is used in situations that no longer exist, but this data member will likely be resurrected.</summary>
	public int HeightOccupied { get; set; }
	/// <summary>Width in pixels that are occupied by controls in this panel.  This is used in situations that no longer exist, but this data member will likely be resurrected.</summary>
	public int WidthOccupied { get; set; }
	/// <summary>Event handler which is called when an ExtDesk_Form that this panel resides within (including being the upper most container control for the panel) opens.</summary>
	public EventHandler EventHandler_Activated { get; set; }
	public EventHandler EventHandler_LoadBeforePaint { get; set; }
	/// <summary>This represents the position of the panel either within its parent container or within the mdi parent container.  This ignores the null space created when an auto scroll bar mechanism is active.  Normally the control's location is returned.</summary>
	public Point LogicalLocation
	{
		get
		{
			return this.GetLogicalLocation();
		}
		set
		{
			this.SetLogicalLocation(value);
		}
	}
	/// <summary>Size of the canvas originally created when the panel was created.  This size is only for reference and is also unused.</summary>
	public Size DesignSize { get; set; }
	/// <summary>This is the maximum client size used by the form when the panel is housed in a form (and only) at the point that the form was created.  This is basically the largest panel size that can be accomodated by the panel without having to hide controls behind scroll bars.</summary>
	public Size OurMaximumSize { get; set; }
	/// <summary>This is the minimum client size used by the form when the panel is housed in a form (and only) at the point that the form was created.  This is the smallest that the panel can be resized.</summary>
	public Size OurMinimumSize { get; set; }
	/// <summary>When the right-click "zoom" context menu item is used on the panel, in order to work properly, you must specify the size of the panel to show at the time of execution.  This size is a suggestion.</summary>
	public Size ZoomSize { get; set; }
	/// <summary>This is the caption that the panel uses when the panel is run as a form.  Normally this is just the panel's text data member, but in some cases the dialog box (a panel running as a form) requires a Caption different from that of the Text data member.</summary>
	public string Caption { get; set; }
	/// <summary>This message is displayed in the dialog box that appears at the time that the panel is launched if the panel is set to show the panel as form (specifying some form of ExtDesk_Form, which includes ExtDesk_Panel_Form, and ExtDesk_Form_MDI_Child).</summary>
	public string LaunchProgressMessage { get; set; }
	/// <summary>This is the title the dialog box that appears at the time that the panel is launched if the panel is set to show the panel as form (specifying some form of ExtDesk_Form, which includes ExtDesk_Panel_Form, and ExtDesk_Form_MDI_Child).</summary>
	public string LaunchTitle { get; set; }
	public string ClassName
	{
		get
		{
			return ExtCore_Type.GetClassName(this.context, this);
		}
	}
	public bool AutoSizeZoom { get; set; } = true;
	public int ControlsUpdateLevel { get; set; }



	/// <summary>Change the height of the overall panel, and also the width -- coordinating the width to ensure that the existing height to width ratio is preserved.</summary>
	public void AdjustSizeByHeight(int intHeight)
	{
		int intPercent = intHeight * 100 / this.Height;
		int intWidth = this.Width * intPercent / 100;

		this.Width = intWidth;
		this.Height = intHeight;
	}


	private const string SerializationName_LogicalLocation = "_QD122332";

	/// <summary>Called when control changes are occurring.  When this condition is present, the state of the controls based on the current data element content as reaction to data changes is suppressed, until EndControlsUpdate is called.</summary>
	protected void BeginControlsUpdate()
	{
		this.ControlsUpdateLevel++;
	}


	/// <summary>This routine is build in order to do data binding with the layout manager.  Layout managers can bind data themselves because they know where their name value pair data elements are located (they store a reference to them, but when the form is processed in this method, the references are filled in and any additional references on any controls are also filled in where appropriate.  This method goes through the controls collection on the form.  In some cases, such as nested panels, this processing affects controls in other containers</summary>
	protected void BindDisplay()
	{
		ExtDesk_Layout.BindDisplayStatic(this.context, this.Controls);
	}



	/// <summary>Called when controls are to be filled with data.  This is typically only called if the layout manager didn't bind the form at the time that the Form_Activated event was fired.  The update of the control is caused this way in order to eliminate or reduce flicker.  This is not for updating data but for drawing data to the dialog box.</summary>
	public void BindUpdate()
	{
		ExtDesk_Layout.BindUpdateStatic(this.context, this.Controls);
	}



	public virtual void BoundControlCheckedChanged()
	{
	}



	public virtual void BoundControlTextChanged()
	{
	}



	public virtual void BoundControlTextChanged_Rich()
	{
	}



	/// <summary>When presenting a form from a panel, if that panel is running within the full context of a form (rather than being part of a panel chain) use this method to launch the form.</summary>
	public void CallDialogDepending(ExtDesk_Form form)
	{
		ExtDesk_Form formTop = (ExtDesk_Form)this.TopLevelControl;

		formTop.CallDialogDepending(form);
	}


	/// <summary>When retrieving data from a form using this panel, if that panel is running within the contect of an mdi form, use this method to launch the form.</summary>
	public void CallDialogMDI(ExtDesk_Form form)
	{
		form.Modeless = true;
		form.HideParent = false;

		form.MdiParent = this.globalDesk.MdiParent;
		form.WindowState = this.formContainer.WindowState;

		form.Show();
		form.Initializing = false;
	}


	/// <summary>When retrieving data from a form using this panel, if that panel is running within the full context of a form (rather than being part of a panel chain) use this method to launch the form.</summary>
	public void CallDialogModal(ExtDesk_Form form)
	{
		form.Initializing = false;
		form.Modeless = false;

		form.ShowDlg();
	}



	public virtual void Checkpoint()
	{
		this.Checkpoint(this.Controls);
	}


	public virtual void Checkpoint(Control.ControlCollection controlcollection)
	{
		foreach (Control control in controlcollection)
		{
			if (control is ExtDesk_CheckBox)
			{
				((ExtDesk_CheckBox)control).Checkpoint();
			}
			else if (control is ExtDesk_CheckedListPanel)
			{
				((ExtDesk_CheckedListPanel)control).Checkpoint();
			}
			else if (control is ExtDesk_DateRangeSelector)
			{
				((ExtDesk_DateRangeSelector)control).Checkpoint();
			}
			else if (control is ExtDesk_DateTimePicker)
			{
				((ExtDesk_DateTimePicker)control).Checkpoint();
			}
			else if (control is ExtDesk_ComboBox)
			{
				((ExtDesk_ComboBox)control).Checkpoint();
			}
			else if (control is ExtDesk_GroupBox)
			{
				this.Checkpoint(control.Controls);
			}
			else if (control is ExtDesk_NumericUpDown)
			{
				((ExtDesk_NumericUpDown)control).Checkpoint();
			}
			else if (control is ExtDesk_Panel)
			{
				this.Checkpoint(control.Controls);
			}
			else if (control is ExtDesk_RadioButton)
			{
				((ExtDesk_RadioButton)control).Checkpoint();
			}
			else if (control is ExtDesk_RichTextBox)
			{
				((ExtDesk_RichTextBox)control).Checkpoint();
			}
			else if (control is ExtDesk_TabControl)
			{
				this.Checkpoint(control.Controls);
			}
			else if (control is ExtDesk_TabPage)
			{
				this.Checkpoint(control.Controls);
			}
			else if (control is ExtDesk_TextBox)
			{
				((ExtDesk_TextBox)control).Checkpoint();
			}
		}
	}



	/// <summary>This method closes the win95 like dialog box, allowing control to be returned back to the window that had launched the dialog box, when that window is running as part of the workflow managed by ExtDesk and ExtDeskDyna.  Prior to this method being called, you must have opened a layout manager or the close method will throw an exception.</summary>
	public void CloseLayout()
	{
		if (this.Layout_Panel == null)
		{
			throw new ExtCore_Exception("Attempt to close layout manager, but it had never been open");
		}

		if (this.Layout_Panel.EnforceProtocol == true)
		{
			this.Layout_Panel.VerifyClosedProperly();
		}

		this.Layout_Panel.Initializing = false;
	}



	public virtual void CompleteInitialization()
	{
	}


	/// <summary>This routine tests to determine whether a user specified audit comment should be processed.  In order for comments to be read, the system has to have the feature for reading comments enabled.  If such a feature is enabled, it will be enabled for all the applications, so this code then determines whether the current application is one that supports comment reading.  If both these conditions are met, then the system opens a window, waits until the user has either made a selection of an appropriate comment, or has chosen to cancel the comment entry.  At the time that the comments form terminates, an audit transaction is created and linked to the current data.</summary>
	public SqlResult CreateCommentTransaction(string strComment)
	{
		//$NOTE - As a result of the fact that we are opening a second connection, we cannot group this entry inside of other data changes.  This effectively means that when an audit comment has to occur, that the data affected must be committed in an autonomous database transaction that closes before the audit transaction is executing.

		return this.ProcessTransaction
		(
			this.context.global.sqldatabasePrimary,

			delegate(ExtCore_SqlConn sqlconn)
			{
				this.context.global.sqldatabasePrimary.BeginAuditTran(ref sqlconn, 0, 0, strComment);
				this.context.global.sqldatabasePrimary.CommitAuditTran(ref sqlconn);

				return SqlResult.OK;
			}
		);
	}


	/// <summary>Left-button context menu processing</summary>
	public virtual
	ExtDesk_ContextMenuStrip CreateContextMenuStrip()
	{
		ExtDesk_ContextMenuStrip ContextMenuStrip = new ExtDesk_ContextMenuStrip(this.context);

		if (this.context.global.Developer == true)
		{
			this.MenuItem_CreateEditHelpStrip
				= ContextMenuStrip.CreateMenuItem(ExtDesk_Icon.edit16,	"[Internal] Create/edit help page",		null,	this.OnClickEditHelp);
			Extension.menuitemProperties
				= ContextMenuStrip.CreateMenuItem(ExtDesk_Icon.properties16,	"[Internal] Panel Properties...",			null,	this.OnClickProperties);
			ContextMenuStrip.CreateMenuItem("[Internal] Dump",						null,	this.OnClickDump);
			ContextMenuStrip.CreateMenuItem("[Internal] Cut to Modeless Form",		null,	this.OnClickCutToModelessForm);
			ContextMenuStrip.CreateMenuItem("[Internal] Serialize",					null,	this.OnClickSerialize);
		}

		return ContextMenuStrip;
	}


	public static ExtDesk_Panel Dispose_Static(ExtDesk_Panel panel)
	{
		if (panel != null)
		{
			panel.Dispose();
		}

		return null;
	}


	public virtual async Task<int> Deserialize(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelement)
	{
			this.Size = xmlelement.GetAttributeSize("SIZE");

			ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc() + "\n" + xmlelement.InnerText);

			this.LogicalLocation = xmlelement.GetAttributePoint("LOC", SerializationName_LogicalLocation);

			XmlNode xmlelementProperties = xmlelement["PROPERTIES"];

			this.DeserializeProperties(PanelContainer, (ExtCore_XmlElement)xmlelementProperties);

			XmlNode xmlelementControls = xmlelement["CONTROLS"];

			await this.DeserializeChildren(PanelContainer, (ExtCore_XmlElement)xmlelementControls);

			return 0;
	}


	/// <summary>When deserializing an instantiable panel, you may want to do certain things immediately after the object is created.  Use this method to handle initialization prior to the panel being assigned properties and being drawn.</summary>
	public void DeserializeBefore(ExtCore_XmlElement xmlelement)
	{
		XmlNode xmlelementProperties = xmlelement["PROPERTIES"];

		this.DeserializePropertiesBefore((ExtCore_XmlElement)xmlelementProperties);
	}


	public virtual async Task<int> DeserializeChildren(
		ExtDesk_Panel PanelContainer,
		ExtCore_XmlElement xmlelementControls)
	{
		await Task.Delay(0);
		return 0;
	}



	public virtual void DeserializeProperties(
		ExtDesk_Panel PanelContainer,
		ExtCore_XmlElement xmlelementProperties)
	{
		foreach (ExtCore_XmlElement xmlelementChild in xmlelementProperties.ChildNodes)
		{
		}
	}



	public virtual void DeserializePropertiesBefore(ExtCore_XmlElement xmlelementProperties)
	{
		foreach (ExtCore_XmlElement xmlelementChild in xmlelementProperties.ChildNodes)
		{
		}
	}


	
	public void DisableEditOperations()
	{
		if (this.DisableEditOperationsPerformed == true)
		{
			return;
		}

		ExtDesk_Control_Util.DisableEditOperations(this.Controls);
		this.DisableEditOperationsPerformed = true;
	}



	protected override void Dispose(bool disposing)
	{
		if (this.IsDisposed == true)
		{
			return;
		}

		if (disposing == true)
		{
			this.Extension.Deregister();

			if (this.HandlerActivated_Activated == true)
			{
				if (this.EventHandler_Activated != null)
				{
					foreach (EventHandler eventhandler in this.EventHandler_Activated.GetInvocationList())
					{
						this.EventHandler_Activated = (EventHandler)Delegate.Remove(this.EventHandler_Activated, eventhandler);
					}
				}

				this.HandlerActivated_Activated = false;
			}

			if (this.HandlerActivated_LoadBeforePaint == true)
			{
				foreach (EventHandler eventhandler in this.EventHandler_LoadBeforePaint.GetInvocationList())
				{
					this.EventHandler_LoadBeforePaint = (EventHandler)Delegate.Remove(this.EventHandler_LoadBeforePaint, eventhandler);
				}

				this.HandlerActivated_LoadBeforePaint = false;
			}

			if (this.HandlerActive_Scroll == true)
			{
				this.EventHandler_Scroll = (ScrollEventHandler)Delegate.Remove(this.EventHandler_Scroll, this.EventHandler_Scroll);
				this.Scroll -= this.Wrap_Scroll;
				this.HandlerActive_Scroll = false;
			}

			if (this.HandlerActivated_UpdateOccurred == true)
			{
				this.HandlerActivated_UpdateOccurred = false;
				this.EventHandler_UpdateOccurred = null;
			}
		}

		base.Dispose(disposing);
	}



	public void Dump(string strLocation)
	{
		ExtDesk_Card_Dump form = new ExtDesk_Card_Dump(context);
		form.Text = strLocation;
		form.Prepare();

		form.ctlDump.richtextbox.Text = ExtDesk_Control.GetDump(this.context, this, "panel");
		form.LaunchAsModelessDialog(this.formContainer);

		if (this.Controls == null)
		{
			throw new ExtCore_Exception((string)null);
		}

		string strDump = ExtDesk_Control.GetDump(this.context, this, "panel");

		ExtCore_Console.WriteLine(this.context, strDump);
	}


	/// <summary>Undo the effect of DisableEditOperations</summary>
	public void EnableEditOperations()
	{
		if (this.DisableEditOperationsPerformed == false)
		{
			return;
		}

		ExtDesk_Control_Util.EnableEditOperations(this.Controls);
		this.DisableEditOperationsPerformed = false;
	}



	/// <summary>When a control has special operations that occur to it that you don't want to fire control update operations (e.g. change color in datagrid), use begin to stop the processing of those events.  End processing will reset the form to a normal state at the end of the method -- or rather at some later point.  The state processing can be buffered for efficiency since it often gets called at once after multiple data changes occur.</summary>
	protected void EndControlsUpdate()
	{
		this.ControlsUpdateLevel--;

		if (this.ControlsUpdateLevel < 0)
		{
			throw new ExtCore_Exception("ControlsUpdateLevel < 0 -- should not occur");
		}

		if (this.ControlsUpdateLevel == 0)
		{
			this.SetControlsState();
		}
	}


	/// <summary>Obtain the collapse container which holds the container</summary>		
	public virtual ExtDesk_Panel_CollapseContainer GetCollapseContainer()
	{
		//$NOTE - We actually have to use the container for the panel.

		ExtDesk_Panel_Form containerPanel = this.GetPanelForm(0, 0);
		return containerPanel.GetCollapseContainer();
	}


	/// <summary>Obtain the collapse container which holds the container</summary>
	public virtual ExtDesk_Panel_CollapseContainer GetCollapseContainer(bool flgIncludeToolStripVisibilityControl)
	{
		//$NOTE - We actually have to use the container for the panel.

		ExtDesk_Panel_Form containerPanel = this.GetPanelForm(0, 0);
		return containerPanel.GetCollapseContainer();
	}


	/// <summary>Return a form that holds the panel.  Draws as a standalone dialog.</summary>
	public virtual ExtDesk_Form GetForm()
	{
		if (this.formContainer != null)
		{
			throw new ExtCore_Exception("panel is already attached to a form.");
		}

		this.formContainer = new ExtDesk_Form(this.context);

		this.formContainer.ClientSize = this.Size;
		this.AnchorAllSides();
		this.formContainer.Text = base.Text;

		if (this.EventHandler_Activated != null)
		{
			this.formContainer.RegisterActivated(this.EventHandler_Activated);
		}

		if (this.PreventFormClose == true)
		{
			this.formContainer.PreventFormClose = true;
		}

		GetForm_User();

		formContainer.Controls.Add(this);

		formContainer.SetTheme(this.context);

		return this.formContainer;
	}


	public virtual void GetForm_User()
	{
	}


	/// <summary>Group box wrapper is a groupbox that has this control inside of it.  This is being used to create a border that is 10 pixels large.</summary>
	public ExtDesk_GroupBox GetGroupBox(string strText)
	{
		if (this.GroupBox_Wrapper != null)
		{
			throw new ExtCore_Exception("groupbox wrapper already exists.");
		}

		this.GroupBox_Wrapper = new ExtDesk_GroupBox(this.context);

		this.GroupBox_Wrapper.Text = strText;
		this.GroupBox_Wrapper.Width = this.Width + 10;
		this.GroupBox_Wrapper.Height = this.Height + 15;
		this.Top = 10;
		this.Left = 5;

		this.GroupBox_Wrapper.Controls.Add(this);

		return this.GroupBox_Wrapper;
	}

	public ExtDesk_GroupBox GetGroupBox()
	{
		return this.GetGroupBox("");
	}


	/// <summary>Fetch point as logically located within the parent container.  This pays attention to the presence of the scroll bar.</summary>
	public Point GetLogicalLocation()
	{
		if (this.PanelContainer == null)
		{
			return this.Location;
		}

		return
			ExtCore_Point.ConvertLocation_DisplayToLogical
			(
				this.context,
				this.PanelContainer.AutoScrollPosition,
				this.Location
			);
	}



	/// <summary>Fetch the maximum client size when the form is housing this panel.</summary>
	public virtual Size GetMaxClientSize()
	{
		return this.ClientSize;
	}


	/// <summary>Return a panel form which contains this panel alone or embedded within a collection of controls.  The method will try to fit the controls into a dialog as best as possible given the padding parameters.</summary>
	public ExtDesk_Panel_Form GetPanelForm(int intPadX, int intPadY)
	{
		ExtDesk_Panel_Form panelform = new ExtDesk_Panel_Form_Instantiable(this.context, null);

		if (this.Caption != null)
		{
			panelform.Text = this.Caption;
		}

		panelform.WindowId = this.GetWindowId();
		
		panelform.Size = ExtCore_Size.GetPadded(this.context, this.Size, intPadX, intPadY);
		panelform.DifferenceInHeightBetweenPanels = intPadY;

		this.Location = new Point(intPadY / 2, intPadY / 2);

		this.AnchorAllSides();

		panelform.Controls.Add(this);
		panelform.PanelMain = panelform;
		
		this.PanelContainer = panelform;
		panelform.Register_FormClosing(panelform.Wrap_FormClosing);

		panelform.PrepareCalled = true;

		return panelform;
	}



	public virtual string GetRestartInfo()
	{
		return "";
	}


	/// <summary>Return a size that represents the size used by all of the controls in the panel added to the padding.</summary>
	public Size GetSizeUsed(
		int intPadX,
		int intPadY)
	{
		int intRight;
		int intBottom;
		int intMaxRight = intPadX;
		int intMaxBottom = intPadY;

		foreach (Control control in this.Controls)
		{
			if (control != null)
			{
				intRight = control.Right - this.AutoScrollPosition.X + intPadX;

				if (intRight > intMaxRight)
				{
					intMaxRight = intRight;
				}

				intBottom = control.Bottom - this.AutoScrollPosition.Y + intPadY;

				if (intBottom > intMaxBottom)
				{
					intMaxBottom = intBottom;
				}
			}
		}

		return new Size(intMaxRight, intMaxBottom);
	}



	public virtual int GetWindowId()
	{
		return 0;
	}


	/// <summary>Convert the current panel location into a location that is centered over the parent panel.</summary>
	public Point GetZoomLocation()
	{
		Point point = ExtDesk_Control.GetTopLevelForm(this).PointToScreen(this.Location);
		int intX = point.X + 25;
		int intY = point.Y + 25;

		return new Point(intX, intY);
	}



	/// <summary>Get the size of the panel when zoomed internally.  This is intended to support the need for either switching the size while zooming, or controlling the size to fit depending upon the situation.</summary>
	public virtual Size GetZoomSize()
	{
		int intWidth = this.Width;
		int intHeight = this.Height * 3;

		if (intHeight > 540)
		{
			intHeight = 540;
		}

		return new Size(intWidth, intHeight);
	}



	public virtual bool IsDataPresent()
	{
		return ExtDesk_Control_Util.IsDataPresent(this.Controls);
	}



	public virtual bool IsUpdated()
	{
		if (IsUpdated_User())
		{
			return true;
		}

		return this.IsUpdated(this.Controls);
	}


	public virtual bool IsUpdated(Control.ControlCollection controlcollection)
	{
		ExtCore_DescObj dobj;

		foreach (Control control in controlcollection)
		{
			if (control is ExtDesk_CheckBox)
			{
				ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)control;
				dobj = checkbox.Dobj;

				if (dobj == null)
				{
					continue;
				}

				if (this.context.global.AbendOnUpdate == true)
				{
					Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - Checkbox bound to " + dobj.DebugName);
				}

				if ((dobj is ExtCore_DescBool) == false)
				{
					continue;
				}

				if (((ExtCore_DescBool)dobj).Data == true)
				{
					if (checkbox.Checked == true)
					{
						continue;
					}

					return true;
				}
				else
				{
					if (checkbox.Checked == true)
					{
						return true;
					}

					continue;
				}
			}
			else if (control is ExtDesk_ComboBox)
			{
				ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)control;
				dobj = combobox.dobj;

				if (dobj == null)
				{
					continue;
				}

				if (this.context.global.AbendOnUpdate == true)
				{
					Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - Combobox bound to " + dobj.DebugName);
				}

				if (dobj is ExtCore_DescInteger)
				{
					ExtCore_DescInteger dobj2 = (ExtCore_DescInteger)dobj;
					if (combobox.SelectedIndex == -1 || combobox.GetItem(combobox.SelectedIndex).ID == dobj2.Data)
					{
						continue;
					}

					return true;
				}
				else if (dobj is ExtCore_DescString)
				{
					ExtCore_DescString dobj2 = (ExtCore_DescString)dobj;

					if (combobox.BoundAsString == true)
					{
						if (combobox.Text == dobj2.Text)
						{
							continue;
						}

						return true;
					}
					else if (combobox.CodePresent == true)
					{
						if (combobox.FindIndex_Code(dobj2.Text.TrimEnd(), false) == combobox.SelectedIndex)
						{
							continue;
						}

						return true;
					}
					else
					{
						if (combobox.SelectedIndex == -1)
						{
							if (combobox.Text == dobj2.Text)
							{
								continue;
							}

							return true;
						}
						else
						{
							if (combobox.GetItem(combobox.SelectedIndex).Code == dobj2.Text)
							{
								continue;
							}

							return true;
						}
					}
				}
			}
			else if (control is ExtDesk_TextBox)
			{
				ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;

				if (this.context.global.AbendOnUpdate == true)
				{
					Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - Textbox text " + textbox.Text);
				}

				if (textbox.Modified == false)
				{
					continue;
				}

				return true;
			}
			else if (control is ExtDesk_RichTextBox)
			{
				ExtDesk_RichTextBox richtextbox = (ExtDesk_RichTextBox)control;

				if (this.context.global.AbendOnUpdate == true)
				{
					Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - Richbox text " + richtextbox.Text);
				}

				if (richtextbox.Modified == false)
				{
					continue;
				}

				return true;
			}
			else if (control is ExtDesk_MaskedTextBox)
			{
				ExtDesk_MaskedTextBox maskedtextbox = (ExtDesk_MaskedTextBox)control;

				if (maskedtextbox.Modified == false)
				{
					continue;
				}

				return true;
			}
			else if (control is ExtDesk_DateTimePicker)
			{
				ExtDesk_DateTimePicker datepicker = (ExtDesk_DateTimePicker)control;

				if (datepicker.Modified == false)
				{
					continue;
				}

				return true;
			}
			else if (control is ExtDesk_WebBrowser)
			{
				ExtDesk_WebBrowser webbrowser = (ExtDesk_WebBrowser)control;

				if (webbrowser.Modified == false)
				{
					continue;
				}

				return true;
			}

			if (control.Controls != null)
			{
				if (IsUpdated(control.Controls) == true)
				{
					return true;
				}
			}

		}

		return false;
	}



	public virtual bool IsUpdated_User()
	{
		return false;
	}



	/// <summary>Are the controls on thie panel in a valid content state for executing a form save operation?</summary>
	protected bool IsValid()
	{
		return this.IsValid(this.Controls);
	}



	/// <summary>Are the controls in this control collection in a valid content state for executing a form save operation?</summary>
	protected bool IsValid(Control.ControlCollection controlcollection)
	{
		ExtCore_DescObj dobj;

		foreach (Control control in controlcollection)
		{
			if (control is ExtDesk_IntegerBox)
			{
				//$NOTE - A text box that is restricted to integers is ok in this form.
			}
			else if (control is ExtDesk_TextBox)
			{
				ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;

				if (textbox.Modified == true)
				{
					dobj = textbox.dobj;

					if (dobj != null)
					{
						if (dobj is ExtCore_DescString)
						{
							ExtCore_DescString dobj2 = (ExtCore_DescString)dobj;
						}
						else if (dobj is ExtCore_DescDecimal)
						{
							ExtCore_DescDecimal dobj2 = (ExtCore_DescDecimal)dobj;

							if (textbox.Text.Trim() != "")
							{
								try
								{
									decimal decTest = decimal.Parse(textbox.Text);
								}
								catch (Exception)
								{
									ExtDesk_Util.DisplayError(this, "Non-numeric data entered");
									return false;
								}
							}
						}
						else if (dobj is ExtCore_DescInteger)
						{
							ExtCore_DescInteger dobj2 = (ExtCore_DescInteger)dobj;

							if (textbox.Text.Trim() != "")
							{
								try
								{
									int intTest = int.Parse(textbox.Text);
								}
								catch (Exception)
								{
									ExtDesk_Util.DisplayError(this, "Non-numeric data entered");
									return false;
								}
							}
						}
						else if (dobj is ExtCore_DescDateTime)
						{
							ExtCore_DescDateTime dobj2 = (ExtCore_DescDateTime)dobj;

							if (textbox.Text.Trim() != "")
							{
								try
								{
									DateTime datetimeTest = DateTime.Parse(textbox.Text);
								}
								catch (Exception)
								{
									ExtDesk_Util.DisplayError("Invalid date entered");
									return false;
								}
							}
						}
						else
						{
							throw new ExtCore_Exception("Invalid descriptor type associated with text box");
						}
					}
				}
			}
			else if (control is ExtDesk_RichTextBox)
			{
				//$NOTE - Ok - nothing we can really assert here.
			}
			else if (control.Controls != null)
			{
				if (this.IsValid(control.Controls) == false)
				{
					return false;
				}
			}
		}

		return true;
	}



	/// <summary>When a panel is populated with controls that need to live inside a mdi form, then use this method to spawn the panel from the mdi parent location.</summary>
	public virtual void LaunchAsMDIForm(ExtDesk_WindowTreeNode treenode = null)
	{
		this.GetPanelForm(0, 0).LaunchAsMDIForm(null);
	}


	/// <summary>When a panel is populated with controls that need to live inside a mdi form, then use this method to spawn the panel from the mdi parent location.</summary>
	public virtual void LaunchAsMDIForm(bool flgShowProgress, ExtDesk_WindowTreeNode treenode = null)
	{
		this.GetPanelForm(0, 0).LaunchAsMDIForm(flgShowProgress, null);
	}


	/// <summary>Use this method to launch a dialog box based on this panel.  The method runs ShowDialog on the resulting form.</summary>
	public virtual DialogResult LaunchAsModalDialog()
	{
		ExtDesk_Panel_Form formExtDesk_Panel = this.GetPanelForm(0, 0);

		formExtDesk_Panel.SupportsResizing = true;

		return formExtDesk_Panel.LaunchAsModalDialog();
	}



	public virtual DialogResult LaunchAsModalDialog(bool flgShowInTaskBar)
	{
		ExtDesk_Panel_Form formExtDesk_Panel = this.GetPanelForm(0, 0);

		formExtDesk_Panel.SupportsResizing = true;

		return formExtDesk_Panel.LaunchAsModalDialog(flgShowInTaskBar);
	}


	/// <summary>Use this method to launch a dialog box based on this panel.  The method runs ShowDialog on the resulting form.</summary>
	public virtual DialogResult LaunchAsModalDialog(
		int intPadX,
		int intPadY)
	{
		ExtDesk_Panel_Form formExtDesk_Panel = this.GetPanelForm(intPadX, intPadY);

		formExtDesk_Panel.SupportsResizing = true;

		return formExtDesk_Panel.LaunchAsModalDialog();
	}



	/// <summary>Use this method to launch a dialog box based on this panel.  The method runs ShowDialog on the resulting form.  Allow you to specify the location it should draw to.</summary>
	public virtual DialogResult LaunchAsModalDialog(
		int intPadX,
		int intPadY,
		Point point)
	{
		ExtDesk_Panel_Form formExtDesk_Panel = this.GetPanelForm(intPadX, intPadY);

		formExtDesk_Panel.StartPosition = FormStartPosition.Manual;
		formExtDesk_Panel.StartLocation = point;

		formExtDesk_Panel.SupportsResizing = true;

		return formExtDesk_Panel.LaunchAsModalDialog();
	}



	/// <summary>Use this method to launch a dialog box based on this panel.  The method runs Show on the resulting form.</summary>
	public virtual void LaunchAsModelessDialog()
	{
		ExtDesk_Panel_Form formExtDesk_Panel = this.GetPanelForm(0, 0);
		formExtDesk_Panel.LaunchAsModelessDialog();
	}



	public virtual void LaunchAsModelessDialog(Control controlOwner)
	{
		ExtDesk_Panel_Form formExtDesk_Panel = this.GetPanelForm(0, 0);
		formExtDesk_Panel.LaunchAsModelessDialog(controlOwner);
	}



	/// <summary>Menu item to Cut the panel from the main form so that it can be displayed as a modeless dialog box.</summary>
	protected void OnClickCutToModelessForm(object sender, EventArgs evArgs)
	{
		WriteConsole(ExtCore_Debug.GetSourceLoc());

		Parent = null;
		formContainer = null;

		WriteConsole(ExtCore_Debug.GetSourceLoc());

		LaunchAsModelessDialog();
	}



	/// <summary>Generate a text display of the logical structure of the panel and launch in a dialog box.  At the current time, many controls do not provide proper dump descriptions.</summary>
	public void OnClickDump(object sender, EventArgs evArgs)
	{
		ExtDesk_Card_Dump form = new ExtDesk_Card_Dump(context);
		form.Text = "Panel \"" + base.Text + "\" Dump";
		form.Prepare();

		form.ctlDump.richtextbox.Text = ExtDesk_Control.GetDump(this.context, this, "panel");
		ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc() + " - text = \"" + form.ctlDump.richtextbox.Text + "\"");

		if (this.formContainer == null)
		{
			var t = this.TopLevelControl;
			form.LaunchAsModalDialog();
		}
		else
		{
			form.LaunchAsModalDialog();
		}

		ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc() + " - text = \"" + form.ctlDump.richtextbox.Text + "\"");

		form.FreeResources();
		form = null;
	}



	/// <summary>Menu item to allow a user to edit help text with a panel.</summary>
	public void OnClickEditHelp(object sender, EventArgs evArgs)
	{
		Console.WriteLine(ExtCore_Debug.GetSourceLoc());

		if (this.HelpInfo == null)
		{
			SetHelpInfo();
		}

		Console.WriteLine(ExtCore_Debug.GetSourceLoc());

		if (((ExtDesk_HelpInfo)this.HelpInfo).EditURL == null)
		{
			return;
		}

		Console.WriteLine(ExtCore_Debug.GetSourceLoc());

		ExtDesk_WebBrowserPanel.LaunchHelpEditWindow(this.context, this.formContainer, this.HelpInfo);
	}



	public virtual void OnClickHelp(object sender, EventArgs evArgs)
	{
		if (this.HelpInfo == null)
		{
			SetHelpInfo();
		}

		Control controlTop = this.TopLevelControl;
		if ((controlTop is ExtDesk_Form) == false)
		{
			controlTop = null;
		}

		ExtDesk_WebBrowserPanel.LaunchHelpWindow(this.context, controlTop, this.HelpInfo);
	}



	/// <summary>Menu item to allow for the user to get an editable property grid from which they can change selected overall attributes of the panel.  This is useful when in development mode.</summary>
	public void OnClickProperties(object sender, EventArgs eventargs)
	{
		ExtDesk_Compact_PropertyGrid form = new ExtDesk_Compact_PropertyGrid(this.context, (ExtDesk_Form)this.TopLevelControl, this);
		form.LaunchAsModalDialog();
		form.FreeResources();
		form = null;
	}



	/// <summary>Brute code to "serialize" the panel and dump it to a messagebox.</summary>
	protected void OnClickSerialize(object sender, EventArgs evArgs)
	{
		MessageBox.Show(this.Serialize());
	}


	/// <summary>Context menu item to allow the zooming of the image for a panel that is nested inside a bigger container.  This is useful when you want to see the overall structure of a tabbed board application -- so that you can get an idea of how many layers of tab control you have, then zoom to access various elements more directly.  In essence, this is a breadcrumb sequence that gets you to the panel you want if you have to traverse multiple displays to get there.</summary>
	public void OnClickZoom(object sender, EventArgs evArgs)
	{
		Control controlParent = this.Parent;
		this.OnClickZoom_Before();

		Size size = this.Size;
		Point pointLocation = this.Location;
		AnchorStyles anchorstyles = this.Anchor;
		BorderStyle borderstyle = this.BorderStyle;

		this.Parent = null;

		ExtDesk_Panel panel = new ExtDesk_Panel(context);
		panel.Size = this.Size;
		panel.Location = this.Location;
		panel.BorderStyle = BorderStyle.FixedSingle;
		controlParent.Controls.Add(panel);
		panel.BackColor = Color.White;

		ExtCore_Application.DoEvents(this.context);

		Graphics graphics = panel.CreateGraphics();
		graphics.DrawLine(Pens.Black, 0, 0, panel.Width, panel.Height);
		graphics.DrawLine(Pens.Black, 0, panel.Height, panel.Width, 0);
		graphics.Dispose();

		this.Extension.SkipSizeChangedEvent = true;

		this.Size = this.GetZoomSize();

		if (this.BorderStyle != BorderStyle.None)
		{
			this.BorderStyle = BorderStyle.None;
		}

		Point point = controlParent.PointToScreen(this.Location);
		point.X += 10;
		point.Y += 10;

		Rectangle rectangle = Screen.PrimaryScreen.Bounds;

		if (point.X + this.Width > rectangle.Right - 40)
		{
			point.X += -50;
		}

		if (point.Y + this.Height > rectangle.Bottom - 80)
		{
			point.Y = rectangle.Bottom - 80 - this.Height - 10;
		}

		try
		{
			this.Location = new Point(0, 0);
			this.LaunchAsModalDialog(10, 10, point);
		}
		finally
		{
			panel.Parent = null;
			panel.Dispose();
			panel = null;

			ExtDesk_Form form = ((ExtDesk_Panel_Form)this.Parent).formContainer;

			this.Parent = null;

			form.Dispose();
			form = null;

			this.Extension.SkipSizeChangedEvent = false;

			if (borderstyle != BorderStyle.None)
			{
				this.BorderStyle = borderstyle;
			}

			this.Size = size;
			this.Location = pointLocation;
			this.Anchor = anchorstyles;

			controlParent.Controls.Add(this);
		}
		this.OnClickZoom_After();
	}


	public virtual void OnClickZoom_After()
	{
	}


	public virtual void OnClickZoom_Before()
	{
	}


	public virtual void OnLoadBeforePaint()
	{
	}



	/// <summary>In the event a panel is housed on a form as opposed to a winforms dialog box, trap the event for when the form draws; that way we can make panel adjustments as the canvas is being displayed.</summary>
	protected override void OnPaint(PaintEventArgs painteventargs)
	{
		if (this.PaintInProcess == true)
		{
			base.OnPaint(painteventargs);
			return;
		}

		if (this.EventHandler_LoadBeforePaint == null)
		{
			base.OnPaint(painteventargs);
			return;
		}

		if (this.ErrorOccurredDuringLoadBeforePaint == true) //$NOTE - Suppress the display if something had gone wrong -- we don't want to throw a duplicate error.
		{
			base.OnPaint(painteventargs);
			return;
		}

		try
		{
			this.PaintInProcess = true;

			base.OnPaint(painteventargs);

			this.EventHandler_LoadBeforePaint(this, painteventargs);
		}
		catch (Exception e)
		{
			if (this.context.global.ShutdownRequested_UnableToReconnect)
			{
				throw;
			}

			this.ErrorOccurredDuringLoadBeforePaint = true;
			ExtCore_Util.ProcessException(this.context, e);
		}
		finally
		{
			this.PaintInProcess = false;
		}
	}



	/// <summary>This method creates a bulk connection to the database and reports on its result.</summary>
	public ExtCore_SqlConn OpenBulkConnection(
		ExtCore_SqlDatabase sqldatabase,
		string note)
	{
		ExtCore_SqlConn sqlconn;

		while (true)
		{
			sqlconn = sqldatabase.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, true, note, false);

			if (sqlconn == null)
			{
				if (ExtDesk_MessageBox.VerifyIntent_Question_YesNo("An attempt to connect with the server failed.  Would you like to retry?") == DialogResult.Yes)
				{
					continue;
				}

				return null;
			}

			break;
		}

		return sqlconn;
	}


	/// <summary>Prepare a win95 like dialog window which controls form navigation.</summary>
	public ExtDesk_Layout OpenLayout()
	{
		this.Layout_Panel = new ExtDesk_Layout(this.context, this);

		return this.Layout_Panel;
	}


	/// <summary>This method creates a bulk connection to the database (suitable for report retrieval) and reports on its result.</summary>
	public ExtCore_SqlConn OpenBulkConnection(ExtCore_SqlDatabase sqldatabase)
	{
		ExtCore_SqlConn sqlconn;

		while (true)
		{
			sqlconn = sqldatabase.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, true, null, false);

			if (sqlconn == null)
			{
				if (ExtDesk_MessageBox.VerifyIntent_Question_YesNo("An attempt to connect with the server failed.  Would you like to retry?") == DialogResult.Yes)
				{
					continue;
				}

				return null;
			}

			break;
		}

		return sqlconn;
	}


	/// <summary>This method creates a connection to the database and reports on its result.</summary>
	public ExtCore_SqlConn OpenInteractiveConnection(ExtCore_SqlDatabase sqldatabase)
	{
		ExtCore_SqlConn sqlconn;

		while (true)
		{
			sqlconn = sqldatabase.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, true, null, false);

			if (sqlconn == null)
			{
				if (ExtDesk_MessageBox.VerifyIntent_Question_YesNo("An attempt to connect with the server failed.  Would you like to retry?") == DialogResult.Yes)
				{
					continue;
				}

				return null;
			}

			break;
		}

		return sqlconn;
	}



	/// <summary>This method will execute the connection onto the primary database and then call the method that you provide.  That method is supposed to return a form of SqlResult.  On behalf of that processing, we determine whether an error has occurred.  If such an error has occurred then we will allow for a retry provided the problem being reported is that the connection to the sql server has been lost.</summary>
	public SqlResult ProcessTransaction(ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent)
	{
		return ProcessTransaction(this.context.global.sqldatabasePrimary, methodTransactionIndependent);
	}



	/// <summary>This method will execute the connection onto the database provided and then call the method that you provide.  That method is supposed to return a form of SqlResult.  On behalf of that processing, we determine whether an error has occurred.  If such an error has occurred then we will allow for a retry provided the problem being reported is that the connection to the sql server has been lost.</summary>
	public SqlResult ProcessTransaction(ExtCore_SqlDatabase sqldatabase, ExtCore_Delegate_SqlTransaction_Independent methodTransactionIndependent)
	{
		SqlResult sqlresult;
		ExtCore_SqlConn sqlconn = this.OpenInteractiveConnection(sqldatabase);

		if (sqlconn == null)
		{
			return SqlResult.Fail;
		}

		try
		{
			sqlresult = ExtDesk_SqlRecovery.Execute(this.context, this, sqlconn, methodTransactionIndependent);
		}
		finally
		{
			sqlconn.Close();
		}

		return sqlresult;
	}


	/// <summary>This method will execute the connection onto the database provided and then call the method that you provide.  That method is supposed to return a form of SqlResult.  On behalf of that processing, we determine whether an error has occurred.  If such an error has occurred then we will allow for a retry provided the problem being reported is that the connection to the sql server has been lost.</summary>
	public async Task<SqlResult> ProcessTransactionAsync(
		ExtCore_SqlDatabase sqldatabase,
		ExtCore_Delegate_SqlAsyncTransaction_Independent methodTransactionIndependent)
	{
		SqlResult sqlresult;
		ExtCore_SqlConn sqlconn = this.OpenInteractiveConnection(sqldatabase);

		if (sqlconn == null)
		{
			return SqlResult.Fail;
		}

		try
		{
			sqlresult = await ExtDesk_SqlRecovery.ExecuteAsync(context, this, sqlconn, methodTransactionIndependent);
		}
		finally
		{
			sqlconn.Close();
		}

		return sqlresult;
	}


	public void Register_Scroll(ScrollEventHandler scrolleventhandler)
	{
		if (this.HandlerActive_Scroll == true)
		{
			throw new ExtCore_Exception((string)null);
		}

		this.EventHandler_Scroll += scrolleventhandler;
		this.Scroll += this.Wrap_Scroll;

		this.HandlerActive_Scroll = true;
	}



	/// <summary>Programmer interface - call to receive control when the Form_Load event fires.</summary>
	public virtual void RegisterActivated(EventHandler eventhandler)
	{
		this.EventHandler_Activated += eventhandler;

		this.HandlerActivated_Activated = true;
	}



	/// <summary>Programmer interface - call to receive control when the Form_Load event fires.</summary>
	public virtual void RegisterLoadBeforePaint(EventHandler eventhandler)
	{
		this.EventHandler_LoadBeforePaint += eventhandler;

		if (this.HandlerActivated_LoadBeforePaint == false)
		{
			this.HandlerActivated_LoadBeforePaint = true;
		}
	}



	public virtual void RegisterUpdateOccurred(ExtCore_Delegate_NoParms delegatenoparms)
	{
		if (this.HandlerActivated_UpdateOccurred == true)
		{
			throw new ExtCore_Exception("UpdateOccurred event handler is already active.");
		}

		this.EventHandler_UpdateOccurred += delegatenoparms;
		this.HandlerActivated_UpdateOccurred = true;
	}


	public void ResetModifiedFlags()
	{
		this.ResetModifiedFlags(this.Controls);
	}


	public void ResetModifiedFlags(Control.ControlCollection controlcollection)
	{
		foreach (Control control in controlcollection)
		{
			if (control is ExtDesk_CheckedListBox)
			{
				ExtDesk_CheckedListBox checkedlistbox = (ExtDesk_CheckedListBox)control;

				if (checkedlistbox.Updated == true)
				{
					checkedlistbox.Updated = false;
				}
			}
			else if (control is ExtDesk_RichTextBox)
			{
				ExtDesk_RichTextBox richtextbox = (ExtDesk_RichTextBox)control;

				if (richtextbox.Modified == true)
				{
					richtextbox.Modified = false;
				}
			}
			else if (control is ExtDesk_TextBox)
			{
				ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;

				if (textbox.Modified == true)
				{
					textbox.Modified = false;
				}
			}
			else if (control.Controls != null)
			{
				this.ResetModifiedFlags(control.Controls);
			}
		}
	}


	/// <summary>Used in some cases only when developing assembly to control layout onto form.</summary>
	public void ResizeHeightToCurrentContents()
	{
		WriteConsole(ExtCore_Debug.GetSourceLoc());

		Size size = GetSizeUsed(0, 10);
		Console.WriteLine(ExtCore_Debug.GetSourceLoc());

		this.Height = size.Height;

		WriteConsole(ExtCore_Debug.GetSourceLoc());
	}


	/// <summary>When a button is pressed to cancel the changes made to controls on a form in preparation for saving the data, invoke this method.</summary>
	public virtual void Restore()
	{
		this.Restore(this.Controls);
	}


	public virtual void Restore(Control.ControlCollection controlcollection)
	{
		foreach (Control control in controlcollection)
		{
			if (control is ExtDesk_CheckBox)
			{
				((ExtDesk_CheckBox)control).Restore();
			}
			else if (control is ExtDesk_CheckedListPanel)
			{
				((ExtDesk_CheckedListPanel)control).Restore();
			}
			else if (control is ExtDesk_CheckedListBox)
			{
				((ExtDesk_CheckedListBox)control).Restore();
			}
			else if (control is ExtDesk_DateRangeSelector)
			{
				((ExtDesk_DateRangeSelector)control).Restore();
			}
			else if (control is ExtDesk_DateTimePicker)
			{
				((ExtDesk_DateTimePicker)control).Restore();
			}
			else if (control is ExtDesk_ComboBox)
			{
				((ExtDesk_ComboBox)control).Restore();
			}
			else if (control is ExtDesk_GroupBox)
			{
				this.Restore(control.Controls);
			}
			else if (control is ExtDesk_NumericUpDown)
			{
				((ExtDesk_NumericUpDown)control).Restore();
			}
			else if (control is Panel)
			{
				this.Restore(control.Controls);
			}
			else if (control is ExtDesk_RadioButton)
			{
				((ExtDesk_RadioButton)control).Restore();
			}
			else if (control is ExtDesk_RichTextBox)
			{
				((ExtDesk_RichTextBox)control).Restore();
			}
			else if (control is ExtDesk_TabControl)
			{
				this.Restore(control.Controls);
			}
			else if (control is ExtDesk_TabPage)
			{
				this.Restore(control.Controls);
			}
			else if (control is ExtDesk_TextBox)
			{
				((ExtDesk_TextBox)control).Restore();
			}
		}
	}

	

	/// <summary>Serialize the content that pertains to this panel.  This is just panels and controls -- currently we do not serialize data.  That was a decision made a long time ago.  You can't get back to your original state that easily when serializing data -- because you can't restore the original state of the data through to the server, because some of it has already changed.  Data can be restored onlyical after the fact, based upon the audit system, which does work.  Deserialization is co-mingled with serialization, when the side effect of each substantially overlaps.  The end result is that you can restore a configuration system, which is mostly what we need.</summary>
	public virtual ExtCore_XmlDocument Serialize(bool flgValue)
	{
		ExtCore_XmlDocument xmldocument = new ExtCore_XmlDocument(context);

		xmldocument.LoadXml(Serialize());

		return xmldocument;
	}


	/// <summary>Serialize the content that pertains to this panel.  This is just panels and controls -- currently we do not serialize data.  That was a decision made a long time ago.  You can't get back to your original state that easily when serializing data -- because you can't restore the original state of the data through to the server, because some of it has already changed.  Data can be restored onlyical after the fact, based upon the audit system, which does work.  Deserialization is co-mingled with serialization, when the side effect of each substantially overlaps.  The end result is that you can restore a configuration system, which is mostly what we need.</summary>
	public virtual string Serialize()
	{
		StringWriter stringwriter = new StringWriter();
		ExtCore_XmlTextWriter xmltextwriter = new ExtCore_XmlTextWriter(context, stringwriter);
		xmltextwriter.Formatting = Formatting.Indented;
		xmltextwriter.WriteStartDocument();

		this.Serialize(xmltextwriter);

		xmltextwriter.WriteEndDocument();
		xmltextwriter.Close();

		return stringwriter.ToString();
	}


	/// <summary>Serialize the content that pertains to this panel, writing to the text writer on behalf of a set of Xml information.  This is just panels and controls -- currently we do not serialize data.  You can't get back to your original state that easily when serializing data -- because you can't restore the original state of the data through to the server, because some of it has already changed.  Data can be restored only logically after the fact, allowing you to go back to a chain of changes -- such an undo method with redo are possibilities.  Deserialization is co-mingled with serialization, when the side effect of each substantially overlaps.  The end result is that you can restore a configuration system, which is mostly what we need.</summary>
	public virtual void Serialize(ExtCore_XmlTextWriter xmlwriter)
	{
		xmlwriter.WriteStartElement("CONTROL");

		if (Extension.SerializationName == null)
			throw new ExtCore_Exception("Class = " + GetType().FullName);

		xmlwriter.WriteAttributeString("CLASS", Extension.SerializationName);

		this.SerializeAttributes(xmlwriter);

		xmlwriter.WriteStartElement("PROPERTIES");
		SerializeProperties(xmlwriter);
		xmlwriter.WriteEndElement();

		xmlwriter.WriteStartElement("CONTROLS");
		this.SerializeChildren(xmlwriter);
		xmlwriter.WriteEndElement();

		xmlwriter.WriteEndElement();
	}


	/// <summary>Serialize attributes of the panel that are normally reached across the control collection level.  These are things like the size of the panel and in real form (not yet really done) the DateAltered attribute.</summary>
	public void SerializeAttributes(ExtCore_XmlTextWriter xmlwriter)
	{
		xmlwriter.WriteAttributeSize("SIZE", this.Size);
		xmlwriter.WriteAttributePoint(SerializationName_LogicalLocation, this.LogicalLocation);
	}


	/// <summary>Serialize that part of the control that normally appears just prior to the control collection</summary>
	public virtual void SerializeChildren(ExtCore_XmlTextWriter xmlwriter)
	{
	}


	/// <summary>Serialize properties which are treated as property settings for the panel itself.  Not attributes.  Properties are declared using a name value pair enclosed in a container with the name "PROPERTIES"</summary>
	public virtual void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
	{
	}



	protected virtual void SetControlsState()
	{
	}



	public virtual void SetHelpInfo()
	{
		Console.WriteLine(ExtCore_Debug.GetSourceLoc());

		this.HelpInfo = ExtDesk_HelpInfo.GetInstance(this.context, this);

		ExtDesk_HelpInfo helpinfo = this.HelpInfo;

		helpinfo.Prepare(this);
	}


	/// <summary>You can use this method to set the location of the control, factoring for the scroll bar setting of the parent container (if the parent container is a panel).  This as opposed to normal setting of the location, which simply leaves the location as being what the coordinate values are agnostic to how any parent container may scroll.</summary>
	public void SetLogicalLocation(Point pointLogical)
	{
		if (this.PanelContainer == null)
		{
			this.Location = pointLogical;
			return;
		}

		this.Location = 
			ExtCore_Point.ConvertLocation_LogicalToDisplay
			(
				this.context,
				this.PanelContainer.AutoScrollPosition,
				pointLogical
			);
	}


	protected bool SetModifiedOff()
	{
		return this.SetModifiedOff(this.Controls);
	}
	



	protected bool SetModifiedOff(Control.ControlCollection controlcollection)
	{
		foreach (Control control in controlcollection)
		{
			if (control is ExtDesk_CheckBox)
			{
				ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)control;
			}
			else if (control is ExtDesk_ComboBox)
			{
				ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)control;
			}
			else if (control is ExtDesk_TextBox)
			{
				ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;
				textbox.Modified = false;
			}
			else if (control is ExtDesk_RichTextBox)
			{
				ExtDesk_RichTextBox richtextbox = (ExtDesk_RichTextBox)control;
				richtextbox.Modified = false;
			}
			else if (control.Controls != null)
			{
				this.SetModifiedOff(control.Controls);
			}
		}

		return false;
	}



	/// <summary>Turn on all modified bits</summary>
	protected bool SetModifiedOn()
	{
		return this.SetModifiedOn(this.Controls);
	}
	



	/// <summary>Turn on all modified bits</summary>
	protected bool SetModifiedOn(Control.ControlCollection controlcollection)
	{
		foreach (Control control in controlcollection)
		{
			if (control is ExtDesk_CheckBox)
			{
				ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)control;
			}
			else if (control is ExtDesk_ComboBox)
			{
				ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)control;
			}
			else if (control is ExtDesk_TextBox)
			{
				ExtDesk_TextBox textbox = (ExtDesk_TextBox)control;
				textbox.Modified = true;
			}
			else if (control is ExtDesk_RichTextBox)
			{
				ExtDesk_RichTextBox richtextbox = (ExtDesk_RichTextBox)control;
				richtextbox.Modified = true;
			}
			else if (control.Controls != null)
			{
				this.SetModifiedOn(control.Controls);
			}
		}

		return false;
	}


	public void SetSize(int intWidth, int intHeight)
	{
	}


	/// <summary>Internal code - discouraged in application code</summary>
	public void SetupContextMenu()
	{
		if (context.global.Developer == true || this.ShowContextMenu == true)
		{
			if (this.ShowContextMenu == true)
			{
				this.SetContextMenuStrip(CreateContextMenuStrip());
			}
		}
	}



	public void SetupDatagridUnit_Over_PanelToolStrip(ref ExtDesk_DataGridUnit datagridunit, ref ExtDesk_Panel panel, ref ExtDesk_ToolStrip toolstrip, bool flgSummary, bool flgAllowExport)
	{
		this.Splitter_Panel = new ExtDesk_Splitter(this.context);

		toolstrip = new ExtDesk_ToolStrip(this.context);
		toolstrip.Dock = DockStyle.Top;
		toolstrip.GripStyle = ToolStripGripStyle.Hidden;


		datagridunit = new ExtDesk_DataGridUnit(this.context);
		datagridunit.ShowSummary = flgSummary;
		datagridunit.AllowExport = flgAllowExport;
		datagridunit.PrepareBase();

		panel = new ExtDesk_Panel(this.context);

		datagridunit.Top = 0;
		datagridunit.Height = this.Height / 2;
		datagridunit.Width = this.Width;
		datagridunit.Dock = DockStyle.Fill;

		this.Splitter_Panel.Dock = DockStyle.Bottom;

		panel.Top = 0;
		panel.Height = this.Height / 2;
		panel.Width = this.Width;
		panel.Dock = DockStyle.Bottom;
		panel.AutoScroll = true;

		this.Controls.Add(datagridunit);
		this.Controls.Add(this.Splitter_Panel);
		this.Controls.Add(panel);
		this.Controls.Add(toolstrip);

		ExtDesk_Control.SwapTabIndexes(panel, datagridunit);
	}


	public void SetupDatagridUnit_Over_RichTextBox(ref ExtDesk_DataGridUnit datagridunit, ref ExtDesk_RichTextBox richtextbox)
	{
		this.Splitter_Panel = new ExtDesk_Splitter(this.context);

		datagridunit = new ExtDesk_DataGridUnit(this.context);
		datagridunit.PrepareBase();

		richtextbox = new ExtDesk_RichTextBox(this.context);

		datagridunit.Dock = DockStyle.Top;
		datagridunit.Height = this.Height / 2;

		this.Splitter_Panel.Dock = DockStyle.Top;

		richtextbox.Dock = DockStyle.Fill;

		this.Controls.Add(richtextbox);
		this.Controls.Add(this.Splitter_Panel);
		this.Controls.Add(datagridunit);
	}


	public void SetupDatagridUnit_SideBySide_Panel(
		ref ExtDesk_DataGridUnit datagridunit,
		ref ExtDesk_Panel panel,
		bool flgSummary)
	{
		this.Splitter_Panel = new ExtDesk_Splitter(this.context);

		datagridunit = new ExtDesk_DataGridUnit(this.context);
		datagridunit.ShowSummary = flgSummary;
		datagridunit.PrepareBase();

		panel = new ExtDesk_Panel(this.context);

		datagridunit.Top = 0;
		datagridunit.Height = this.Height;
		datagridunit.Width = this.Width / 2;
		datagridunit.Dock = DockStyle.Fill;

		this.Splitter_Panel.Dock = DockStyle.Right;

		panel.Top = 0;
		panel.Height = this.Height;
		panel.Width = this.Width / 2 - 100;
		panel.Dock = DockStyle.Right;
		panel.AutoScroll = true;

		this.Controls.Add(datagridunit);
		this.Controls.Add(this.Splitter_Panel);
		this.Controls.Add(panel);

		ExtDesk_Control.SwapTabIndexes(panel, datagridunit);
	}



	public void SetupDatagridUnit_SideBySide_PanelToolStrip(
		ref ExtDesk_DataGridUnit datagridunit,
		ref ExtDesk_Panel panel,
		ref ExtDesk_ToolStrip toolstrip,
		bool flgSummary,
		bool flgAllowExport,
		bool flgReverseDocking)
	{
		toolstrip = new ExtDesk_ToolStrip(this.context);
		toolstrip.Dock = DockStyle.Top;
		toolstrip.GripStyle = ToolStripGripStyle.Hidden;

		if (this.context.global.ApplMode == 44192)
		{
			this.Splitter_Panel = new ExtDesk_Splitter(this.context, true);
		}
		else
		{
			this.Splitter_Panel = new ExtDesk_Splitter(this.context);
		}

		datagridunit = new ExtDesk_DataGridUnit(context);
		datagridunit.ShowSummary = flgSummary;
		datagridunit.AllowExport = flgAllowExport;

		if (context.global.ApplID == 41934)
		{
			datagridunit.ShowIncludeColumn = true;
		}

		datagridunit.PrepareBase();

		panel = new ExtDesk_Panel(this.context);

		datagridunit.Top = 0;
		datagridunit.Height = this.Height;
		datagridunit.Width = this.Width / 2;

		panel.Top = 0;
		panel.Height = this.Height;
		panel.Width = this.Width / 2;
		panel.AutoScroll = true;

		if (flgReverseDocking == true)
		{
			datagridunit.Dock = DockStyle.Left;
			panel.Dock = DockStyle.Fill;
			this.Splitter_Panel.Dock = DockStyle.Left;

			this.Controls.Add(panel);
			this.Controls.Add(this.Splitter_Panel);
			this.Controls.Add(datagridunit);
			this.Controls.Add(toolstrip);
		}
		else
		{
			datagridunit.Dock = DockStyle.Fill;
			panel.Dock = DockStyle.Right;
			this.Splitter_Panel.Dock = DockStyle.Right;

			this.Controls.Add(datagridunit);
			this.Controls.Add(this.Splitter_Panel);
			this.Controls.Add(panel);
			this.Controls.Add(toolstrip);
		}

		ExtDesk_Control.SwapTabIndexes(panel, datagridunit);
	}



	public void SetupDatagridUnit_SideBySide_RichTextBox(
		ref ExtDesk_DataGridUnit datagridunit,
		ref ExtDesk_RichTextBox richtextbox)
	{
		this.Splitter_Panel = new ExtDesk_Splitter(this.context);

		datagridunit = new ExtDesk_DataGridUnit(this.context);
		datagridunit.PrepareBase();

		richtextbox = new ExtDesk_RichTextBox(this.context);

		datagridunit.Top = 0;
		datagridunit.Height = this.Height;
		datagridunit.Width = this.Width / 2;
		datagridunit.Dock = DockStyle.Left;

		this.Splitter_Panel.Dock = DockStyle.Left;

		richtextbox.Height = this.Height;
		richtextbox.Dock = DockStyle.Fill;

		this.Controls.Add(richtextbox);
		this.Controls.Add(this.Splitter_Panel);
		this.Controls.Add(datagridunit);

		ExtDesk_Control.SwapTabIndexes(richtextbox, datagridunit);
	}



	public ExtDesk_Splitter SetupSplit_OverUnder(Control controlTop, Control controlBottom)
	{
		return this.SetupSplit_OverUnder(controlTop, controlBottom, false);
	}


	public ExtDesk_Splitter SetupSplit_OverUnder(Control controlTop, Control controlBottom, bool flgTopFill)
	{
		if (context.global.ExperimentalColors == true
		|| context.global.ApplMode == 44192
		|| context.global.UserId == (int)ExtCore_UserId.Jim
		|| context.global.UserId == (int)ExtCore_UserId.James)
		{
			this.Splitter_Panel = new ExtDesk_Splitter(this.context, true);
		}
		else
		{
			this.Splitter_Panel = new ExtDesk_Splitter(this.context);
		}
		
		if (flgTopFill == true)
		{
			controlTop.Top = 0;
			controlTop.Width = this.Width;
			controlTop.Dock = DockStyle.Fill;

			this.Splitter_Panel.Dock = DockStyle.Bottom;

			controlBottom.Top = 0;
			controlBottom.Height = this.Height - controlTop.Height - this.Splitter_Panel.Height;
			controlBottom.Width = this.Width;
			controlBottom.Dock = DockStyle.Bottom;

			this.Controls.Add(controlTop);
			this.Controls.Add(this.Splitter_Panel);
			this.Controls.Add(controlBottom);
		}
		else
		{
			controlTop.Top = 0;
			controlTop.Width = this.Width;
			controlTop.Dock = DockStyle.Top;

			this.Splitter_Panel.Dock = DockStyle.Top;

			controlBottom.Top = 0;
			controlBottom.Height = this.Height - controlTop.Height - this.Splitter_Panel.Height;
			controlBottom.Width = this.Width;
			controlBottom.Dock = DockStyle.Fill;

			this.Controls.Add(controlBottom);
			this.Controls.Add(this.Splitter_Panel);
			this.Controls.Add(controlTop);

			ExtDesk_Control.SwapTabIndexes(controlBottom, controlTop);
		}

		return this.Splitter_Panel;
	}



	public void SetupSplit_SideBySide(Control controlLeft, Control controlRight)
	{
		this.SetupSplit_SideBySide(controlLeft, controlRight, false);
	}


	public void SetupSplit_SideBySide
	(
		Control controlLeft,
		Control controlRight,
		bool flgLeftFill
	)
	{
		this.Splitter_Panel = new ExtDesk_Splitter(this.context);

		if (flgLeftFill == true)
		{
			controlLeft.Left = 0;
			controlLeft.Height = this.Height;
			controlLeft.Dock = DockStyle.Fill;

			this.Splitter_Panel.Dock = DockStyle.Right;

			controlRight.Left = 0;
			controlRight.Width = this.Width - controlLeft.Width - this.Splitter_Panel.Width;
			controlRight.Height = this.Height;
			controlRight.Dock = DockStyle.Right;

			this.Controls.Add(controlLeft);
			this.Controls.Add(this.Splitter_Panel);
			this.Controls.Add(controlRight);
		}
		else
		{
			controlLeft.Left = 0;
			controlLeft.Height = this.Height;
			controlLeft.Dock = DockStyle.Left;

			this.Splitter_Panel.Dock = DockStyle.Left;

			controlRight.Left = 0;
			controlRight.Width = this.Width - controlLeft.Width - this.Splitter_Panel.Width;
			controlRight.Height = this.Height;
			controlRight.Dock = DockStyle.Fill;

			this.Controls.Add(controlRight);
			this.Controls.Add(this.Splitter_Panel);
			this.Controls.Add(controlLeft);

			ExtDesk_Control.SwapTabIndexes(controlRight, controlLeft);
		}
	}


	/// <summary>Size the control to fit only what's present within it.</summary>
	public void SizeUsingOccupiedHeight()
	{
		this.Height = this.HeightOccupied + 10;
	}


	/// <summary>Size the control to fit only what's present within it.</summary>
	public void SizeUsingOccupiedWidth()
	{
		this.Width = this.WidthOccupied + 10;
	}



	public void SpecifyParentForm(ExtDesk_Form form)
	{
		this.formContainer = form;
	}



	/// <summary>This method wraps the scroll event so that we can detect when the panel has been moved to a new point within the display</summary>
	public void Wrap_Scroll(object sender, ScrollEventArgs scrolleventargs)
	{
		if (this.ProcessingScrollOperation == true)
		{
			return;
		}

		try
		{
			this.ProcessingScrollOperation = true;

			this.EventHandler_Scroll(sender, scrolleventargs);
		}
		catch (Exception e)
		{
			if (this.context.global.ShutdownRequested_UnableToReconnect)
			{
				throw;
			}

			ExtCore_Util.ProcessException_Core(this.context, e);
		}
		finally
		{
			this.ProcessingScrollOperation = false;
		}
	}


	public void WriteConsole(string strSource)
	{
		ExtCore_Console.WriteLine(this.context, strSource + " - panel top = " + this.Top.ToString());
		ExtCore_Console.WriteLine(this.context, strSource + " - panel left = " + this.Left.ToString());
		ExtCore_Console.WriteLine(this.context, strSource + " - panel width = " + this.Width.ToString());
		ExtCore_Console.WriteLine(this.context, strSource + " - panel height = " + this.Height.ToString());
	}
	
}
}
