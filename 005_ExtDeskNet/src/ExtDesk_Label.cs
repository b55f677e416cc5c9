/*
 * Provides a WinForms label that keeps its context and an extension object in the base Tag,
 * forwards clicks to an associated input control, and offers a properties menu item only in
 * developer mode. When IsStyled is set, background painting is replaced by a gradient from
 * ColorLight to ColorDark with a 3D border, and the setters for colors, gradient mode and border
 * style invalidate so the change repaints. UpdateFontOnEnter and UpdateFontOnLeave switch a flag
 * that makes OnPaint draw a dotted frame around non-empty text.
 */
namespace ExtDeskNet {
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ExtCore;

/// <summary>
/// Summary description for ExtDesk_Label.
/// </summary>
public class ExtDesk_Label : System.Windows.Forms.Label, ExtCore_ILabelControl {
	public ExtCore_Context context { get; set; }
	public ExtDesk_Global globalDesk { get; set; }

	public new ExtDesk_ContextMenuStrip ContextMenuStrip {
		get {
			// Returns null when the base menu is not an ExtDesk_ContextMenuStrip, because of the
			// "as" cast.
			return base.ContextMenuStrip as ExtDesk_ContextMenuStrip;
		}
		set {
			base.ContextMenuStrip = value;
		}
	}
	public System.Windows.Forms.Control AssociatedControl { get; set; }
	private bool AssociatedControlHasFocus { get; set; }
	private string Checkpoint_Text { get; set; }
	public bool HandlerActive_Click { get; set; }
	public bool IsStyled { get; set; }

	public System.Drawing.Font FontRegular { get; set; }
	public System.Drawing.Font FontBold {
		get {
			// Built on first read from FontRegular and then cached, so changing FontRegular
			// afterwards does not change FontBold.
			if (_FontBold == null) {
				_FontBold = new System.Drawing.Font(FontRegular,FontStyle.Bold);
			}
			return _FontBold;
		}
	}
	private System.Drawing.Font _FontBold { get; set; }

	public LinearGradientBrush lgb { get; set;}
	public ExtDesk_ToolStripMenuItem MenuItemPropertiesStrip { get; set; }
	public PaintEventArgs Pe { get; set; }
	public Rectangle Rect { get; set; }
	public ExtCore.ExtCore_SmartLabel SmartLabel { get; set; }

	protected Border3DStyle b3dstyle { get; set; } = Border3DStyle.Bump;

	protected System.Drawing.Color _ColorDark { get; set; } = Color.Blue;
	protected System.Drawing.Color _ColorLight { get; set; } = Color.White;
	protected System.Drawing.Drawing2D.LinearGradientMode lgm { get; set; } = LinearGradientMode.ForwardDiagonal;

	public ExtDesk_Label(ExtCore_Context context) {
		this.context = context;
		// The base Tag is taken by the extension; the Extension property casts it back, and the
		// public Tag is redirected into Extension.Tag so callers cannot overwrite it.
		base.Tag = new ExtDesk_Control_Extension(context,this);

		//	-- Default.
		this.Font = ExtDesk_Font.MicrosoftSansSerif_8pt_Regular;

		// Set after the default font so a later FontBold read has a font to derive from.
		this.FontRegular = this.Font;

		// Must run after context is assigned, since CreateContextMenuStrip reads context.global.
		SetupContextMenu();
	}
	public ExtDesk_Control_Extension Extension {
		get {
			return (ExtDesk_Control_Extension) base.Tag;
		}
	}
	public new object Tag {
		get { // -- Just access the Extension's Tag directly
			return this.Extension.Tag;
		}
		set {
			this.Extension.Tag = value;
		}
	}
	public Border3DStyle BorderStyled {
		get {
			return b3dstyle;
		}
		set {
			b3dstyle = value;
			this.Invalidate();
		}
	}
	public System.Drawing.Color ColorDark {
		get {
			return _ColorDark;
		}
		set {
			_ColorDark = value;
			this.Invalidate();
		}
	}
	public System.Drawing.Color ColorLight {
		get {
			return _ColorLight;
		}
		set {
			_ColorLight = value;
			this.Invalidate();
		}
	}
	public LinearGradientMode GradientMode {
		get {
			return lgm;
		}
		set {
			lgm = value;
			this.Invalidate();
		}
	}
	/// <summary>
	/// Hide(true) hides and Hide(false) shows; Show(bool) is its mirror image.
	/// </summary>
	public void Hide(bool hide) {
		if (hide) {
			this.Hide();
		} else {
			this.Show();
		}
	}
	public void Show(bool show) {
		if (show) {
			this.Show();
		} else {
			this.Hide();
		}
	}
	public new void Hide() {
		base.Hide();
	}
	public new void Show() {
		base.Show();
	}
	public void AssociateControl(Control control) {
		AssociatedControl = control;

		// The click forwarder is registered only while the extension has no click handler.
		if (Extension.EventHandler_Click == null) {
			this.RegisterClick(OnClickInternal);
		}
	}
	public void Checkpoint() {
		Checkpoint_Text = Text;
	}
	public ExtDesk_ContextMenuStrip CreateContextMenuStrip() {
		ExtDesk_ContextMenuStrip menustrip = new ExtDesk_ContextMenuStrip(context);

		// Outside developer mode the returned menu has no items.
		if (context.global.Developer) {
			this.MenuItemPropertiesStrip = menustrip.CreateMenuItem("[Internal] Label Properties...", null, OnControlProperties);
			this.MenuItemPropertiesStrip.Image = ExtDesk_Icon.properties16;
		}

		return menustrip;
	}
	protected override void Dispose(bool disposing) {
		if (this.IsDisposed) {
			return;
		}

		// Deregistration runs only on an explicit dispose; the IsDisposed check keeps a second
		// call from repeating it.
		if (disposing) {
			Extension.Deregister();
		}
		base.Dispose(disposing);
	}
	public int MeasureString(string strText, Graphics graphics) {
		// Convert.ToInt32 rounds the float width to the nearest even integer at halves, so 12.5
		// gives 12 and 13.5 gives 14.
		return Convert.ToInt32( graphics.MeasureString(strText,this.Font).Width );
	}
	public void OnClickInternal(object sender, EventArgs evArgs) {

		// Types are tested in order and the first match wins; text-bearing controls get all their
		// text selected before focus so typing replaces it, and a null or unlisted control is
		// ignored.
		if (AssociatedControl is ExtDesk_TextBox) {
			ExtDesk_TextBox mectxtTo = (ExtDesk_TextBox) AssociatedControl;

			mectxtTo.SelectionStart = 0;
			mectxtTo.SelectionLength = mectxtTo.Text.Length;

			mectxtTo.Focus();
			return;
		}
		if (AssociatedControl is ExtDesk_ComboBox) {
			ExtDesk_ComboBox mecboTo = (ExtDesk_ComboBox) AssociatedControl;

			mecboTo.Focus();
			return;
		}
		if (AssociatedControl is ExtDesk_CheckedListDropDown) {
			ExtDesk_CheckedListDropDown mecboTo = (ExtDesk_CheckedListDropDown) AssociatedControl;

			mecboTo.TextBox.SelectionStart = 0;
			mecboTo.TextBox.SelectionLength = mecboTo.TextBox.Text.Length;

			mecboTo.TextBox.Focus();
			return;
		}
		if (AssociatedControl is ExtDesk_DateTimePicker) {
			ExtDesk_DateTimePicker meDatTo = (ExtDesk_DateTimePicker) AssociatedControl;

			meDatTo.Focus();
			return;
		}
		if (AssociatedControl is ExtDesk_NumericUpDown) {
			ExtDesk_NumericUpDown mecoptinnTo = (ExtDesk_NumericUpDown) AssociatedControl;

			mecoptinnTo.Focus();
			return;
		}
		if (AssociatedControl is ExtDesk_RichTextBox) {
			ExtDesk_RichTextBox mectxtTo = (ExtDesk_RichTextBox) AssociatedControl;

			mectxtTo.SelectionStart = 0;
			mectxtTo.SelectionLength = mectxtTo.Text.Length;

			mectxtTo.Focus();
			return;
		}
	}
	public void OnClickRenameSmartLabel(object sender, EventArgs eventargs) {

		if (SmartLabel == null) {
			return;
		}
		if (!SmartLabel.IsEditable) {
			MessageBox.Show("You currently do not have permissions to rename this label.");
			return;
		}

		ExtDesk_Compact_RenameSmartLabel childagent = new ExtDesk_Compact_RenameSmartLabel(context,this,SmartLabel);
		childagent.LaunchAsModalDialog();
		// The try starts after the dialog closes, so FreeResources runs on the cancel path as
		// well.
		try {
			if (childagent.DialogResult == DialogResult.Cancel) {
				return;
			}

			// Trailing whitespace of the new name is dropped before it becomes the label text.
			this.Text = childagent.ctlNameNew.Text.TrimEnd();
		}
		finally {
			childagent.FreeResources();
		}
	}
	public void OnControlProperties(object sender, EventArgs eventargs) {
		// -- This was originally "Me.FindForm". However, "Me.FindForm" only considers direct Forms and ignored
		//						"nested forms" that has actual Parents that are being shown in an MDI style
		ExtDesk_Form formFound = (ExtDesk_Form) this.TopLevelControl;
		// When the label is not under a top-level control, the main form is used as the dialog's
		// owner.
		if (formFound == null) {
			formFound = globalDesk.formMain;
		}

		ExtDesk_Compact_PropertyGrid properties = new ExtDesk_Compact_PropertyGrid(context,formFound,this);
		properties.LaunchAsModalDialog();
		properties.FreeResources();
	}
	protected override void OnPaint(PaintEventArgs painteventargs) {
		System.Drawing.Brush brush = Brushes.Black;

		base.OnPaint(painteventargs);

		//	-- This extension paints the Text attribute for controls like ComboBox that do not
		//	-- have a native Text property.

		if (AssociatedControlHasFocus) {
			// The frame is drawn at Width - 1 and Height - 1 so its right and bottom edges fall
			// inside the client area; a 100 by 20 label gets a 99 by 19 rectangle.
			if (Text != "") {
				Pen pen = new Pen(brush);

				pen.DashStyle = DashStyle.Dot;

				painteventargs.Graphics.DrawRectangle(pen,0,0,Width - 1,Height - 1);

				pen.Dispose();
			}
		}
	}
	protected override void OnPaintBackground(PaintEventArgs Pe) {
		// A styled label skips the default background; the gradient brush is disposed by the using
		// block, and the border is drawn after the fill so it stays visible.
		if (IsStyled) {
			Rectangle myRectangle = this.ClientRectangle;

			//	-- Perform the painting of 3D border style.

			using (var gradientbrush = new LinearGradientBrush(myRectangle,_ColorLight,_ColorDark,lgm)) {
				Pe.Graphics.FillRectangle(gradientbrush,myRectangle);
			}

			ControlPaint.DrawBorder3D(Pe.Graphics,myRectangle,b3dstyle);
		} else {
			base.OnPaintBackground(Pe);
		}
	}
	public void SetFontBold() {
		this.Font = this.FontBold;
	}
	public void SetFontRegular() {
		this.Font = this.FontRegular;
	}
	public void SetText(string strText) {
		this.Text = strText;
	}
	public void SetupContextMenu() {
		this.SetContextMenuStrip(CreateContextMenuStrip());
	}
	public void UpdateFontOnEnter() {
		// Only sets the focus flag and repaints; the font itself is not changed.
		this.AssociatedControlHasFocus = true;

		Invalidate();
	}
	public void UpdateFontOnLeave() {
		this.AssociatedControlHasFocus = false;

		Invalidate();
	}
}
}
