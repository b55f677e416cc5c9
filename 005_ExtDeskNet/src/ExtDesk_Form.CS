using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet
{
	public partial class ExtDesk_Form : Form, ExtCore.ExtCore_IForm
	{
		#region Global Variables

		#endregion
		#region Global Properties

		/////////////////////////////////////////////////////////////////////////////
		//
		// Property:	globalDesk   Property<ExtDesk_Global>
		//
		/////////////////////////////////////////////////////////////////////////////		
		public ExtDesk_Global globalDesk {
			get {return ExtCore_Context_ExtensionMethods.GlobalDesk(context);}
		}
		public ExtDesk_WindowTreeView OpenWindows {
			get {return globalDesk.formMain.ctlOpenWindows;}
		}
		public ExtDesk_Control_Extension Extension {
			get {return (ExtDesk_Control_Extension) this.Tag;}
		}
		public bool DisplayOnSameMonitorAsOwner {
			get {
				if (panelform == null) {
					return true;
				} else {
					return panelform.DisplayOnSameMonitorAsOwner;
				}
			}
		}
		public bool ProgressCancel {
			get {
				if (FrmProgress == null) throw new ExtCore_Exception("Progress box was never created.");
				return FrmProgress.Cancel;
			} // get
		} //
		bool ExtCore.ExtCore_IForm.Enabled {
			get {return this.Enabled;}
			set {this.Enabled = value;}
		}
		#endregion

		#region Methods

		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	ActivateMDIChild
		//
		// To come closer to emulating normal windows ALT-Tab behavior:
		//		If only one window present, then do nothing
		//		If two windows present, simply move last created window to the top.
		//		If more than two windows present, move last created window to second position,
		//								   		  move first created window to front.
		// This code is like the original ActivateMDIChild code from the UI, but it has
		// been modified to fix the problem where the window to be activated has windows
		// between itself and the originally topmost window in the stack.
		// The ActivateMdiChild was brought in from the Microsoft .NET MDI
		// book (page 29-30).  That code is somewhat flawed in that it cycles
		// through the MDI window stack by activating the actual next and previous and
		// NOT going in a strict ordering.  Specific sequences have to be performed to
		// get the windows to go in the desired oldest to newest ordering.  Also, there
		// is the problem where some certain cycling of MDI windows causes the window
		// contents not to be displayed."
		//
		/////////////////////////////////////////////////////////////////////////////
		public void ActivateMDIChild(ExtDesk_Form formActivate) {
			int					intIndex;
			ExtDesk_Form			frmTopmost;

			if (formActivate == this) return;
			
			if (globalDesk.MdiClient == null) throw new ExtCore_Exception();
			if (globalDesk.MdiParent.MdiChildren.Length < 2) return;

			if (globalDesk.MdiClient.Controls == null) throw new ExtCore_Exception();

			// Get the child's index in the Controls collection.
			intIndex = globalDesk.MdiClient.Controls.IndexOf(formActivate);
			if (intIndex < 0) throw new ExtCore_Exception();

			// If the child is already topmost, simply get the 2nd child in the
			// Controls collection and set to topmost.
			if (intIndex == 0) {
				// The child is topmost;  get the second topmost child in the collection.
				frmTopmost = (ExtDesk_Form) globalDesk.MdiClient.Controls[1];

				// If the second topmost window is visible, then move it to the top.
				if (frmTopmost.Visible) {
					ExtDesk_DLL_User32.SendMessage(globalDesk.MdiClient.Handle, WM_MDINEXT, frmTopmost.Handle, 1);
					return;
				}
			
				// The second topmost window was not visible, therefore get the last
				// or oldest window.
				frmTopmost = (ExtDesk_Form) globalDesk.MdiClient.Controls[globalDesk.MdiClient.Controls.Count - 1];
				
				if (!frmTopmost.Visible) return;
				ExtDesk_DLL_User32.SendMessage(globalDesk.MdiClient.Handle, WM_MDINEXT, frmTopmost.Handle, 0);
				return;
			}

			// The child was not topmost, therefore set the child preceding child to top.
			frmTopmost = (ExtDesk_Form) globalDesk.MdiClient.Controls[intIndex - 1];
			
			// If the child's predecessor is visible, then put it at the top.
			if (frmTopmost.Visible) {
				ExtDesk_DLL_User32.SendMessage(globalDesk.MdiClient.Handle, WM_MDINEXT, frmTopmost.Handle, 0);
				return;
			}
			
			// The child preceding child not visible, therefore get the child immediately
			// following the activation target and put it at the top.
			if (intIndex + 1 == globalDesk.MdiClient.Controls.Count) {
				frmTopmost = (ExtDesk_Form) globalDesk.MdiClient.Controls[0];
				if (!frmTopmost.Visible) return;
			} else {
				frmTopmost = (ExtDesk_Form) globalDesk.MdiClient.Controls[intIndex + 1];
			} // else

			ExtDesk_DLL_User32.SendMessage(globalDesk.MdiClient.Handle, WM_MDINEXT, frmTopmost.Handle, 1);

		} // ActivateMDIChild method


		//////////////////////////////////////////////////////////////////////
		//
		// Method:   BindDisplay
		//
		//////////////////////////////////////////////////////////////////////
		protected void BindDisplay() {
			ExtDesk_Layout.BindDisplayStatic(context, Controls);
		} // BindDisplay method


		//////////////////////////////////////////////////////////////////////
		//
		// Method:   BindUpdate
		//
		//////////////////////////////////////////////////////////////////////
		public void BindUpdate() {
			ExtDesk_Layout.BindUpdateStatic(context, Controls);
		} // BindUpdate method


		//////////////////////////////////////////////////////////////////////
		//
		// Method:   BoundControlCheckedChanged
		//
		//////////////////////////////////////////////////////////////////////
		public virtual void BoundControlCheckedChanged() {
		} //


		//////////////////////////////////////////////////////////////////////
		//
		// Method:   BoundControlTextChanged
		//
		//////////////////////////////////////////////////////////////////////
		public virtual void BoundControlTextChanged() {
		} //


		//////////////////////////////////////////////////////////////////////
		//
		// Method:   BoundControlTextChanged
		//
		//////////////////////////////////////////////////////////////////////
		public virtual void BoundControlTextChanged_Rich() {
		} //
		

		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	CallDialogDepending
		//
		// Synopsis:	This is intended to be used as the CallDialog for ExtDesk_Button
		//				objects.  This method simply branches to the the appropriate
		//				method based on the window management form.
		//
		/////////////////////////////////////////////////////////////////////////////
		public virtual void CallDialogDepending(Object objForm) {
			FormWindowState				windowstate;
			ExtDesk_Form						formShow;

			formShow = (ExtDesk_Form) objForm;

			switch (globalDesk.WindowManagementStyle) {
				case ExtDesk_Enum_WindowManagementStyle.Original:
					formShow.Initializing = false;
					formShow.Modeless = false;
					formShow.ShowDlg();
					if (context.global.ShutdownRequested) Close();
					break;

				case ExtDesk_Enum_WindowManagementStyle.MDI:
					if (globalDesk.MdiParent.ShowMenuTabControlx)
						WindowList_AddTab(formShow);
					formShow.Modeless = true;
					formShow.HideParent = false;
					formShow.MdiParent = globalDesk.MdiParent;
					formShow.WindowState = globalDesk.FormWindowState;
					formShow.DesiredWindowState = globalDesk.FormWindowState;
					windowstate = globalDesk.FormWindowState;
					formShow.Show();
					globalDesk.FormWindowState = windowstate;
					formShow.Initializing = false;
					break;

				case ExtDesk_Enum_WindowManagementStyle.Modeless:
					formShow.Modeless = true;
					formShow.TopLevel = false;
					if (globalDesk.panelChildForms != null) globalDesk.panelChildForms.Controls.Add(formShow);
					formShow.Show();
					formShow.Initializing = false;
					break;

				default:
					throw new ExtCore_Exception();
			} // switch
		} // CallDialogDepending


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	CallDialogModal
		//
		// Synopsis:	This is intended to be used as the CallDialog for ExtDesk_Button
		//				objects.
		//
		/////////////////////////////////////////////////////////////////////////////
		public void CallDialogModal(ExtDesk_Form form) {
			if (form.WindowId != 0 && form.PreserveWindowPreferences) {
				Rectangle rectangleDefault = form.DefaultBounds;
				form.RestoreWindowPreferences();
			} // if

			form.Initializing = false;
			form.Modeless = false;
			form.ShowDlg();
			if (context.global.ShutdownRequested) Close();

			if (form.WindowId != 0 && form.PreserveWindowPreferences) {
				form.SaveWindowPreferences();
			} // if
		} // CallDialogModal method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	CheckpointWindowPreferences
		//
		/////////////////////////////////////////////////////////////////////////////
		public void CheckpointWindowPreferences() {

			CheckpointWindowState = WindowState;
			if (WindowState == FormWindowState.Normal) {
				CheckpointBounds.X = Bounds.X;
				CheckpointBounds.Y = Bounds.Y;
				CheckpointBounds.Width = Bounds.Width;
				CheckpointBounds.Height = Bounds.Height;
			} else {
				CheckpointBounds.X = RestoreBounds.X;
				CheckpointBounds.Y = RestoreBounds.Y;
				CheckpointBounds.Width = RestoreBounds.Width;
				CheckpointBounds.Height = RestoreBounds.Height;
			} // else
		} // CheckpointWindowPreferences method


		/////////////////////////////////////////////////////////////////////////////
		///
		/// Method:	Construct_Epilogue
		///
		/////////////////////////////////////////////////////////////////////////////
		public void Construct_Epilogue() {
			Initializing = false;
		} // Construct_Epilogue method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	Construct_Prologue
		//
		// Synopsis:	This method needs to be called by derived class constructors
		//				immediately following the "this" constructor call.
		//
		//  IMPORTANT NOTE:	If form is built using Syncfusion Intellisense, then
		//					CenterParent should be used instead of CenterScreen.
		//					However, there are times when CenterParent should not
		//					be used because CenterParent is really driven from the
		//					Syncfusion.
		/////////////////////////////////////////////////////////////////////////////
		public void Construct_Prologue(ExtDesk_Form formParent) {
			frmParent = formParent;

			if (formParent == null) {
				StartPosition = FormStartPosition.CenterScreen;
				return;
			} // if

			StartPosition = FormStartPosition.Manual;

			IntPrescribedFormLeft = formParent.Left;
			IntPrescribedFormTop  = formParent.Top;
		} // Construct_Prologue method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Process a transaction at the audit level.
		//
		/////////////////////////////////////////////////////////////////////////////
		public SqlResult CreateCommentTransaction(String strComment) {
			return ProcessTransaction(context.global.sqldatabasePrimary, (sqlconn) => {
					context.global.sqldatabasePrimary.BeginAuditTran(ref sqlconn, 0, 0, strComment);
					context.global.sqldatabasePrimary.CommitAuditTran(ref sqlconn);
					return SqlResult.OK;
				}
			);
		} // CreateCommentTransaction method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Dispose
		//
		/////////////////////////////////////////////////////////////////////////////
		protected override void Dispose(bool disposing) {
			if (this.IsDisposed)
				return;

			if (disposing) {
				Extension.Deregister();
				if (HandlerActive_Activated) {
					EventHandler_Activated.Deregister(EventHandler_Activated);
					Activated -= Wrap_Activated;
					HandlerActive_Activated = false;
				}
				if (HandlerActive_Closed) {
					EventHandler_Closed.Deregister(EventHandler_Closed);
					Closed -= Wrap_Closed;
					HandlerActive_Closed = false;
				}
				if (HandlerActive_Closing) {
					EventHandler_Closing.Deregister(EventHandler_Closing);
					Closing -= Wrap_Closing;
					HandlerActive_Closing = false;
				}
				if (HandlerActive_Deactivate) {
					EventHandler_Deactivate.Deregister(EventHandler_Deactivate);
					Deactivate -= Wrap_Deactivate;
					HandlerActive_Deactivate = false;
				}
				if (HandlerActive_Disposed) {
					EventHandler_Disposed.Deregister(EventHandler_Disposed);
					Disposed -= Wrap_Disposed;
					HandlerActive_Disposed = false;
				}
				if (HandlerActive_FormClosed) {
					EventHandler_FormClosed.Deregister(EventHandler_FormClosed);
					FormClosed -= Wrap_FormClosed;
					HandlerActive_FormClosed = false;
				}
				if (HandlerActive_FormClosing) {
					EventHandler_FormClosing.Deregister(EventHandler_FormClosing);
					FormClosing -= Wrap_FormClosing;
					HandlerActive_FormClosing = false;
				}
				if (HandlerActive_Load) {
					EventHandler_Load.Deregister(EventHandler_Load);
					Load -= Wrap_Load;
					HandlerActive_Load = false;
				}
				if (HandlerActive_LocationChanged) {
					EventHandler_LocationChanged.Deregister(EventHandler_LocationChanged);
					LocationChanged -= Wrap_LocationChanged;
					HandlerActive_LocationChanged = false;
				}
				if (HandlerActive_MdiChildActivate) {
					EventHandler_MdiChildActivate.Deregister(EventHandler_MdiChildActivate);
					MdiChildActivate -= Wrap_MdiChildActivate;
					HandlerActive_MdiChildActivate = false;
				}
			}

			base.Dispose(disposing);
		} // Dispose method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Initialize
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Initialize() {
			if (context.global.ApplMode == (int)ExtCore.ExtCore_Enum_ApplMode.Production && context.global.Application.RenderWithVisualStyles) {
				// .NET does Windows rendering.
				globalDesk.BackColor = ProfessionalColors.MenuStripGradientEnd;
				BackColor = globalDesk.BackColor;
				this.SetTheme(context);
			}

			if (context.global.Developer) {
				if (context.global.UserId == 2) {
					this.SetTheme(context);
				}
			}

			RegisterFormClosed(OnFormClosed);
			this.RegisterGotFocus(OnGotFocus);
			this.RegisterLostFocus(OnLostFocus);
		} // Initialize method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	IsCloseDrivenByButton
		//
		//	Synopsis:	Some some forms, there are other buttons on the form besides
		//				a cancel button.  If the user is closing the window by clicking
		//				on one of the other buttons, then the validation to avoid a
		//				window close get side stepped and the window never gets closed.
		//
		/////////////////////////////////////////////////////////////////////////////
		public bool IsCloseDrivenByButton() {
			return IsCloseDrivenByButton(Controls);
		} // IsCloseDrivenByButton method
	

		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	IsCloseDrivenByButton
		//
		//	Synopsis:	Some some forms, there are other buttons on the form besides
		//				a cancel button.  If the user is closing the window by clicking
		//				on one of the other buttons, then the validation to avoid a
		//				window close get side stepped and the window never gets closed.
		//
		/////////////////////////////////////////////////////////////////////////////
		public bool IsCloseDrivenByButton(Control.ControlCollection controlcollection) {
			foreach (Control ctl in controlcollection) {
				if (ctl is ExtDesk_Button) {
					if (((ExtDesk_Button) ctl).Extension.Processing) return true;
					continue;
				}
				if (ctl is ExtDesk_CheckedListPanel) {
					if (IsCloseDrivenByButton(ctl.Controls)) return true;
					continue;
				}
				if (ctl is ExtDesk_GroupPanel) {
					if (IsCloseDrivenByButton(ctl.Controls)) return true;
					continue;
				}
				if (ctl is ExtDesk_GroupBox) {
					if (IsCloseDrivenByButton(ctl.Controls)) return true;
					continue;
				}
				if (ctl is ExtDesk_Panel) {
					if (IsCloseDrivenByButton(ctl.Controls)) return true;
					continue;
				}
				if (ctl is ExtDesk_TabControl) {
					if (IsCloseDrivenByButton(ctl.Controls)) return true;
					continue;
				}
				if (ctl is ExtDesk_TabPage) {
					if (IsCloseDrivenByButton(ctl.Controls)) return true;
					continue;
				}
				if (ctl is ExtDesk_ToolStrip) {
					continue;
				}
			} // foreach
	
			return false;
		} // IsCloseDrivenByButton method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Determine if data editing screen has had data changed.
		//
		/////////////////////////////////////////////////////////////////////////////
		protected bool IsUpdated() {
			return IsUpdated(Controls);
		} // IsUpdated method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Determine if data editing screen has had data changed.
		//
		/////////////////////////////////////////////////////////////////////////////
		protected bool IsUpdated(
				Control.ControlCollection controlcollection) {
			ExtDesk_MaskedTextBox				maskedtextbox;
			ExtDesk_CheckBox						checkbox;
			ExtDesk_ComboBox						combobox;
			ExtDesk_TextBox						textbox;
			ExtDesk_RichTextBox					richtextbox;
			ExtDesk_WebBrowser					webbrowser;
			ExtCore_DescInteger				 	descinteger;
			ExtCore_DescObj						descobj;
			ExtCore_DescString					descstring;

			if (BoundControlsUpdated) return true;

			foreach (Control ctl in controlcollection) {
				if (ctl is ExtDesk_CheckBox) {
					checkbox = (ExtDesk_CheckBox) ctl;
					descobj = checkbox.Dobj;
					if (descobj == null) continue;
					if (descobj is ExtCore_DescBool) {
						if (((ExtCore_DescBool) descobj).Data) {
							if (checkbox.Checked) continue;
							return true;
						} else {
							if (checkbox.Checked == false) continue;
							return true;
						} // else
					} // if
					continue;
				} // if

				if (ctl is ExtDesk_ComboBox) {
					combobox = (ExtDesk_ComboBox) ctl;
					descobj = combobox.dobj;
					if (descobj == null) continue;

					if (descobj is ExtCore_DescInteger) {
						descinteger = (ExtCore_DescInteger) descobj;
						if (combobox.SelectedIndex != -1) {
							if (((ExtDesk_ListBoxItem) combobox.Items[combobox.SelectedIndex]).ID != descinteger.Data) return true;
						} // if
						continue;
					} // if
					
					if (descobj is ExtCore_DescString) {
						descstring = (ExtCore_DescString) descobj;
						if (combobox.BoundAsString) {
							if (combobox.Text != descstring.Text) return true;
							continue;
						} // if
						if (combobox.SelectedIndex == -1) {
							if (combobox.Text != descstring.Text) return true;
						} else {
							if (((ExtDesk_ListBoxItem) combobox.Items[combobox.SelectedIndex]).Code != descstring.Text) {
								return true;
							} // if
						} // else
						continue;
					} // if
					continue;
				} // if

				if (ctl is ExtDesk_TextBox) {
					textbox = (ExtDesk_TextBox) ctl;
					if (textbox.Modified) return true;
					continue;
				} // if

				if (ctl is ExtDesk_RichTextBox) {
					richtextbox = (ExtDesk_RichTextBox) ctl;
					if (richtextbox.Modified) return true;
					continue;
				} // if

				if (ctl is ExtDesk_MaskedTextBox) {
					maskedtextbox = (ExtDesk_MaskedTextBox) ctl;
					if (maskedtextbox.Modified) return true;
					continue;
				} // if

				if (ctl is ExtDesk_WebBrowser) {
					webbrowser = (ExtDesk_WebBrowser) ctl;
					if (webbrowser.Modified) return true;
					continue;
				} // if

				if (ctl.Controls != null) {
					if (IsUpdated(ctl.Controls)) return true;
					continue;
				} // if
		
			} // foreach

			return false;
		} // IsUpdated method

	
		/////////////////////////////////////////////////////////////////////////////
		//
		// Determine if data editing screen has valid data.
		//
		/////////////////////////////////////////////////////////////////////////////
		protected bool IsValid() {
			return IsValid(Controls);
		} // IsValid method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Determine if data editing screen has valid data.
		//
		/////////////////////////////////////////////////////////////////////////////
		protected bool IsValid(
				Control.ControlCollection controlcollection) {
			ExtCore_DescObj					descobj;
			ExtDesk_TextBox					textbox;

			foreach (Control ctl in controlcollection) {
				if (ctl is ExtDesk_IntegerBox) continue;

				if (ctl is ExtDesk_TextBox) {
					textbox = (ExtDesk_TextBox) ctl;
					if (textbox.Modified == false) continue;
	
					descobj = textbox.dobj;
					if (descobj == null) continue;

					if (descobj is ExtCore_DescString) continue;

					if (descobj is ExtCore_DescDecimal) {
						if (textbox.Text.Trim() != "") {
							try {
								Decimal.Parse(textbox.Text);
							} catch (Exception) {
								MessageBox.Show("Non-numeric data entered", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return false;
							} // catch
						} // if
						continue;
					} // if

					if (descobj is ExtCore_DescInteger) {
						if (textbox.Text.Trim() != "") {
							try {
								int.Parse(textbox.Text);
							} catch (Exception) {
								MessageBox.Show("Non-numeric data entered", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return false;
							} // catch
						} // if
						continue;
					} // if

					if (descobj is ExtCore_DescDateTime) {
						if (textbox.Text.Trim() != "") {
							try {
								DateTime.Parse(textbox.Text);
							} catch (Exception) {
								MessageBox.Show("Invalid date entered", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return false;
							} // catch
						} // if
						continue;
					} // if
	
					throw new ExtCore_Exception("Invalid descriptor type associated with text box");
				} // if
	
				// RichTextBox updates are validated in the Wrap method.
				if (ctl is ExtDesk_RichTextBox) continue;

				if (ctl.Controls != null) {
					if (IsValid(ctl.Controls) == false) return false;
					continue;
				} // if
			} // foreach

			return true;
		} // IsValid method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	Logoff
		//
		/////////////////////////////////////////////////////////////////////////////
		public virtual void Logoff() {
		} // Logoff method


		/////////////////////////////////////////////////////////////////////////////
		// Method:	OnActivated
		/////////////////////////////////////////////////////////////////////////////
		protected void OnActivated(Object sender, EventArgs evArgs) {
			try {
				if (WindowTreeNode != null) {
					ExtDesk_TreeView treeview = (ExtDesk_TreeView) WindowTreeNode.TreeView;
					if (treeview != null) {
						treeview.Extension.PerformLockProcessing = false;
						treeview.SelectedNode = WindowTreeNode;
						treeview.Extension.PerformLockProcessing = true;
					} // if
				} // if
				
				if (HideParent) {
					if (frmParent != null) frmParent.Visible = false;
				} // if
				if (ctlSelect != null) ctlSelect.Select();
			} catch (Exception e) {
				ProcessException(e);
			}
		} // OnActivated method
		/////////////////////////////////////////////////////////////////////////////


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		OnClick_Developer1024x768
		//
		/////////////////////////////////////////////////////////////////////////////
		public void OnClick_Developer1024x768(
				Object				sender,
				EventArgs			evArgs) {
			Width  = 1024;
			Height =  768;
		} // OnClick_Developer1024x768 method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		OnClick_Developer1280x1024
		//
		/////////////////////////////////////////////////////////////////////////////
		public void OnClick_Developer1280x1024(
				Object				sender,
				EventArgs			evArgs) {
			Width  = 1280;
			Height = 1024;
		} // OnClick_Developer1280x1024 method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		OnClick_Developer1280x600
		//
		/////////////////////////////////////////////////////////////////////////////
		public void OnClick_Developer1280x600(
				Object				sender,
				EventArgs			evArgs) {
			Width  = 1280;
			Height =  600;
		} // OnClick_Developer1280x600 method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		OnClick_Developer800x600
		//
		/////////////////////////////////////////////////////////////////////////////
		public void OnClick_Developer800x600(
				Object				sender,
				EventArgs			evArgs) {
			Width  = 800;
			Height = 600;
		} // OnClick_Developer800x600 method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		OnClick_Error
		//
		/////////////////////////////////////////////////////////////////////////////
		public virtual void OnClick_Error(
				Object				sender,
				EventArgs			evArgs) {
			throw new ExtCore_Exception("This method should have been overridden");
		} // OnClick_Error method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		OnClickClearConsole
		//
		/////////////////////////////////////////////////////////////////////////////
		public void OnClickClearConsole(
				Object				sender,
				EventArgs			evArgs) {
			try {
				Console.Clear();
			} catch (Exception) {
			}
		} // OnClickClearConsole method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		OnClickDump
		//
		/////////////////////////////////////////////////////////////////////////////
		protected void OnClickDump(
				Object				sender,
				EventArgs			evArgs) {
			ExtDesk_Card_Dump				card;

			card = new ExtDesk_Card_Dump(context);
			card.Text = "Form \"" + Text + "\" Dump";
			card.Prepare();

			// Add form dump content
			card.ctlDump.richtextbox.Text = ExtDesk_Control.GetDump(context, this, "form");

			// Launch dump modeless.
			card.LaunchAsModelessDialog(this);
		} // OnClickDump method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	OnClickShowDPI
		//
		/////////////////////////////////////////////////////////////////////////////	
		public void OnClickShowDPI(
				Object				sender,
				EventArgs			evArgs) {
			Graphics				graphics;
		
			graphics = this.CreateGraphics();
			try {
				MessageBox.Show("DpiX=" + graphics.DpiX + " DpiY=" + graphics.DpiY);
			} finally {
				graphics.Dispose();
			} // finally
		} // OnClickShowDPI method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	OnClickShowHideFutureFeatures
		//
		/////////////////////////////////////////////////////////////////////////////
		protected void OnClickShowHideFutureFeatures(Object sender, EventArgs evArgs) {

			try {
				if (context.global.ShowFutureFeatures) {
					context.global.ShowFutureFeatures = false;
					MessageBox.Show("Features under development will now be hidden.");
				} else {
					context.global.ShowFutureFeatures = true;
					MessageBox.Show("Features under development will now be shown.");
				}
			} catch (Exception exception) {
				ProcessException(exception);
			}
		} // OnClickShowHideFutureFeatures method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	OnClickShowHideKeys
		//
		/////////////////////////////////////////////////////////////////////////////
		protected void OnClickShowHideKeys(Object sender, EventArgs evArgs) {

			try {
				if (context.global.DebugShowKeys) {
					context.global.DebugShowKeys = false;
					MessageBox.Show("Keys will now be hidden.");
				} else {
					context.global.DebugShowKeys = true;
					MessageBox.Show("Keys will now be shown.");
				}
			} catch (Exception exception) {
				ProcessException(exception);
			}
		} // OnClickShowHideKeys method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	OnClickShowMDIForms
		//
		/////////////////////////////////////////////////////////////////////////////
		public void OnClickShowMDIForms(
				Object				sender,
				EventArgs			evArgs) {
			int					index;
			ExtDesk_Form			form;

			try {
				for (index = 0; index < globalDesk.MdiParent.MdiChildren.Length; index++) {
					form = (ExtDesk_Form) globalDesk.MdiParent.MdiChildren[index];
		
					if (form.WindowState == FormWindowState.Maximized)
						Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - maximized");
					if (form.WindowState == FormWindowState.Minimized)
						Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - minimized");
					if (form.WindowState == FormWindowState.Normal)
						Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - normal");
				} // for
			} catch (Exception) {
			} // catch
		} // OnClickShowMDIForms method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	OnClosed_MDITab
		//
		/////////////////////////////////////////////////////////////////////////////
		public void OnClosed_MDITab() {
			try {
				if (ParentTabControlMDI == null) return;
				ChildTabPageMDI.Dispose();

				// If last tab disappears, make the tab vanish.
				if (!ParentTabControlMDI.HasChildren) {
					ParentTabControlMDI.Visible = false;
				} // if
			} catch (Exception) {
			} // catch
		} // OnClosed_MDITab method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	OnDisposedInternal
		//
		// Synopsis:	Handles Disposed event of the form
		//
		/////////////////////////////////////////////////////////////////////////////
		protected void OnDisposedInternal(Object sender, EventArgs evArgs) {
			FormDisposed = true;
		} // OnDisposedInternal method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	OnFormClosed
		//
		/////////////////////////////////////////////////////////////////////////////
		protected virtual void OnFormClosed(Object sender, EventArgs evArgs) {
			try {
				if (this == globalDesk.formMain)
					return;

				// Do not release the window if it has child windows.
				if (WindowTreeNode != null && WindowTreeNode.Nodes.Count > 0) {
					// This is a contingency coding situation.  The form should never be closed these
					// days when child windows are open.  The form close is normally prevented by ctest
					// in the FormClosing event.
					return;
				} // if
		
				if (globalDesk.WindowManagementStyle != ExtDesk_Enum_WindowManagementStyle.Original) {
					if (this != globalDesk.formMain) {
						if (WindowTreeNode != null) {
							OpenWindows.Remove(this);
							if (WindowTreeNode != null) {
								OpenWindows.VerifyNodeFormLinkage(WindowTreeNode, this);
							} // if
							OpenWindows.Verify();
						} // if
					} // if
				} // if
				
				if (HideParent && frmParent != null && !frmParent.Disposing | frmParent.FormDisposed) {
					try {
						frmParent.Left = Left;
						frmParent.Top = Top;
						frmParent.Visible = true;
					} catch (Exception) {
					} // catch
				} // if

				OnClosed_MDITab();

				if (Modeless) {
					if (frmParent == this) throw new ExtCore_Exception();
					if (ActiveMdiChild == this) throw new ExtCore_Exception();
					if (MdiParent == this) throw new ExtCore_Exception();

					GC.Collect();
				} // if

				if (WindowTreeNode != null) {
					OpenWindows.VerifyNodeFormLinkage(WindowTreeNode, this);
					OpenWindows.DelinkNodeAndForm(WindowTreeNode, this);
				} // if

				if (Modeless) {
					this.Deregister();
				} // if

				context.global.SetDebugText();
			} catch (Exception exception) {
				ProcessException(exception);
			} // catch
		} // OnFormClosed method


		/////////////////////////////////////////////////////////////////////////////
		//
		//   Method:	OnFormClosing
		//
		/////////////////////////////////////////////////////////////////////////////
		public virtual void OnFormClosing(Object sender, FormClosingEventArgs formclosingeventargs) {
			if (PreventFormClose) {
				formclosingeventargs.Cancel = true;
				return;
			}
			if (context.global.ShutdownRequested_UnableToReconnect) {
				formclosingeventargs.Cancel = false;
				return;
			}
			if (CloseInProgress) {
				formclosingeventargs.Cancel = false;
				return;
			}
			if (context.global.Processing) {
				formclosingeventargs.Cancel = true;
				return;
			}
			context.global.Processing = true;

			try {
				if (this == globalDesk.formMain) {
					if (ExtDesk_MessageBox.VerifyIntent(this, CloseMessage) == DialogResult.Cancel) {
						formclosingeventargs.Cancel = true;
						return;
					} // if
					CloseInProgress = true;
					context.global.ShutdownRequested = true;
					Logoff();
					formclosingeventargs.Cancel = false;
					return;
				} // if

				if (WindowTreeNode != null && WindowTreeNode.Nodes.Count > 0) {
					ExtDesk_MessageBox.DisplayWarning(this, "Window \"" + WindowTreeNode.Text + "\" has child windows that must first be closed.");
					formclosingeventargs.Cancel = true;
					return;
				} // if

				// Modified data specific processing moved to normal close button
				// processing.
				formclosingeventargs.Cancel = false;
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ProcessException(exception);
			} finally {
				context.global.Processing = false;
			} // finally
		} // OnFormClosing method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	OnGotFocus
		//
		// Synopsis:	Handles GotFocus event of the form
		//
		/////////////////////////////////////////////////////////////////////////////
		protected virtual void OnGotFocus(Object sender, EventArgs evArgs) {
		} // OnGotFocus method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	OnLostFocus
		//
		// Synopsis:	Handles LostFocus event of the form
		//
		/////////////////////////////////////////////////////////////////////////////
		protected virtual void OnLostFocus(Object sender, EventArgs evArgs) {
		} // OnLostFocus method


		//////////////////////////////////////////////////////////////////////
		//
		// Method:   OpenInteractiveConnection
		//
		//////////////////////////////////////////////////////////////////////
		public ExtCore_SqlConn OpenInteractiveConnection(ExtCore_SqlDatabase sqldatabase) {
			ExtCore_SqlConn sqlconn;

			while (true) {
				sqlconn = sqldatabase.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, true, null, false);
				if (sqlconn == null) {
					if (ExtDesk_MessageBox.VerifyIntent_Question_YesNo("An attempt to connect with the server failed.  Would you like to retry?") == DialogResult.Yes) continue;
					return null;
				} // if
				break;
			} // while

			return sqlconn;
		} // OpenInteractiveConnection


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	ProcessCmdKey
		// Synopsis:	Override for keyboard capabilities
		//
		//	Notes:
		//		1.	One or more controls, such as PanelToolBar_Normal, may have to enable
		//			keyboard preview in order for key processing to work
		//
		/////////////////////////////////////////////////////////////////////////////
		protected override bool ProcessCmdKey(ref Message Msg, Keys keyData) {
			KeyEventArgs		evArgs;
			
			evArgs = new KeyEventArgs(keyData);

			if (EventHandler_ProcessCmdKey != null) {
				if (EventHandler_ProcessCmdKey(ref Msg, keyData)) {
					return true;
				} // if
			} // if

			return base.ProcessCmdKey(ref Msg, keyData);


		} // ProcessCmdKey method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Process an exception, and close the form.
		//
		/////////////////////////////////////////////////////////////////////////////
		public void ProcessException(Exception exception) {
			ExtCore_Util.ProcessException_Core(context, exception);
			Close();
		} // ProcessException method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	ProgressClose
		//
		/////////////////////////////////////////////////////////////////////////////
		public void ProgressClose() {
			if (FrmProgress == null) {
				throw new ExtCore_Exception("Progress form is not open.  It may have already been closed, or perhaps it was never opened.");
			} // if

			FrmProgress.Close();
			FrmProgress = null;
		} // ProgressClose


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	ProgressMessage
		//
		/////////////////////////////////////////////////////////////////////////////
		public void ProgressMessage(String strText) {
			if (FrmProgress == null) {
				throw new ExtCore_Exception("Progress form is not open.  Before issuing Message call, you must open progress form.");
			} // if

			FrmProgress.SetText(strText);
			ExtCore_Application.DoEvents(context);
		} // ProgressMessage


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	ProgressOpen
		//
		/////////////////////////////////////////////////////////////////////////////
		public ExtDesk_Compact_Progress ProgressOpen(int intSize) {
			if (FrmProgress != null) {
				throw new ExtCore_Exception("Progress form is already active.  Prior progress form must be closed before opening another one.");
			} // if

			FrmProgress = new ExtDesk_Compact_Progress(context, this, intSize);
			FrmProgress.Launch();
			return FrmProgress;
		} // ProgressOpen method
		
		
		//////////////////////////////////////////////////////////////////////
		//
		// Method:   ProcessTransaction
		//
		//	Note:	ExtDesk_SqlRecovery does not work with database conncted using
		// 			ExtCore_SqlConnectionPool.
		//
		//////////////////////////////////////////////////////////////////////
		public SqlResult ProcessTransaction(
				ExtCore_SqlDatabase							sqldatabase,
				ExtCore_Delegate_SqlTransaction_Independent		methodTransactionIndependent
				) {
			ExtCore_SqlConn						sqlconn;
			SqlResult							sqlresult;

			sqlconn = OpenInteractiveConnection(sqldatabase);
			if (sqlconn == null) return SqlResult.Fail;
			
			try {
				sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, methodTransactionIndependent);
			} finally {
				sqlconn.Close();
			} // finally

			return sqlresult;
		} // ProcessTransaction method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	ProgressStep
		//
		/////////////////////////////////////////////////////////////////////////////
		public void ProgressStep() {
			if (FrmProgress == null) {
				throw new ExtCore_Exception("Progress form is not open.  Before issuing Step call, you must open progress form.");
			} // if

			FrmProgress.Step();
			ExtCore_Application.DoEvents(context);
		} // ProgressStep


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	RegisterActivated
		//
		/////////////////////////////////////////////////////////////////////////////
		public void RegisterActivated(EventHandler eventhandler) {
			if (HandlerActive_Activated) throw new ExtCore_Exception();
			EventHandler_Activated = (EventHandler) Delegate.Combine(EventHandler_Activated, eventhandler);
			Activated += Wrap_Activated;
			HandlerActive_Activated = true;
		} // RegisterActivated method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	RegisterClosed
		//
		/////////////////////////////////////////////////////////////////////////////
		public void RegisterClosed(EventHandler eventhandler) {
			if (HandlerActive_Closed) throw new ExtCore_Exception();
			EventHandler_Closed = (EventHandler) Delegate.Combine(EventHandler_Closed, eventhandler);
			Closed += Wrap_Closed;
			HandlerActive_Closed = true;
		} // RegisterClosed method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	RegisterDeactivate
		//
		/////////////////////////////////////////////////////////////////////////////
		public void RegisterDeactivate(EventHandler eventhandler) {
			if (HandlerActive_Deactivate) throw new ExtCore_Exception();
			EventHandler_Deactivate = (EventHandler) Delegate.Combine(EventHandler_Deactivate, eventhandler);
			Deactivate += Wrap_Deactivate;
			HandlerActive_Deactivate = true;
		} // RegisterDeactivate method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	RegisterDisposed
		//
		/////////////////////////////////////////////////////////////////////////////
		public void RegisterDisposed(EventHandler eventhandler) {
			if (HandlerActive_Disposed) throw new ExtCore_Exception();
			EventHandler_Disposed = (EventHandler) Delegate.Combine(EventHandler_Disposed, eventhandler);
			Disposed += Wrap_Disposed;
			HandlerActive_Disposed = true;
		} // RegisterDisposed method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	RegisterFormClosed
		//
		/////////////////////////////////////////////////////////////////////////////
		public void RegisterFormClosed(FormClosedEventHandler formclosedeventhandler) {
			if (HandlerActive_FormClosed) throw new ExtCore_Exception();
			EventHandler_FormClosed = (FormClosedEventHandler) Delegate.Combine(EventHandler_FormClosed, formclosedeventhandler);
			FormClosed += Wrap_FormClosed;
			HandlerActive_FormClosed = true;
		} // RegisterFormClosed method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	RegisterFormClosing
		//
		/////////////////////////////////////////////////////////////////////////////
		public void RegisterFormClosing(FormClosingEventHandler formclosingeventhandler) {
			if (HandlerActive_FormClosing) throw new ExtCore_Exception();
			EventHandler_FormClosing = (FormClosingEventHandler) Delegate.Combine(EventHandler_FormClosing, formclosingeventhandler);
			FormClosing += Wrap_FormClosing;
			HandlerActive_FormClosing = true;
		} // RegisterFormClosing method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	RegisterLoad
		//
		/////////////////////////////////////////////////////////////////////////////
		public void RegisterLoad(EventHandler eventhandler) {
			if (HandlerActive_Load) throw new ExtCore_Exception();
			EventHandler_Load = (EventHandler) Delegate.Combine(EventHandler_Load, eventhandler);
			Load += Wrap_Load;
			HandlerActive_Load = true;
		} // RegisterLoad method

		
		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	RegisterMdiChildActivate
		//
		/////////////////////////////////////////////////////////////////////////////
		public void RegisterMdiChildActivate(EventHandler eventhandler) {
			if (HandlerActive_MdiChildActivate) throw new ExtCore_Exception();
			EventHandler_MdiChildActivate = (EventHandler) Delegate.Combine(EventHandler_MdiChildActivate, eventhandler);
			MdiChildActivate += Wrap_MdiChildActivate;
			HandlerActive_MdiChildActivate = true;
		} // RegisterMdiChildActivate method


		//////////////////////////////////////////////////////////////////////
		//
		// Method:   ResetModifiedFlags
		//
		//////////////////////////////////////////////////////////////////////
		public void ResetModifiedFlags() {
			ResetModifiedFlags(Controls);
		} // ResetModifiedFlags method


		//////////////////////////////////////////////////////////////////////
		//
		// Method:   ResetModifiedFlags
		//
		//////////////////////////////////////////////////////////////////////
		public void ResetModifiedFlags(Control.ControlCollection controlcollection) {
			ExtDesk_CheckedListBox				checkedlistbox;
			ExtDesk_RichTextBox					richtextbox;
			ExtDesk_TextBox						textbox;

			foreach (Control ctl in controlcollection) {
				if (ctl is ExtDesk_CheckedListBox) {
					checkedlistbox = (ExtDesk_CheckedListBox) ctl;
					if (checkedlistbox.Updated) checkedlistbox.Updated = false;
					continue;
				} // if
				
				if (ctl is ExtDesk_RichTextBox) {
					richtextbox = (ExtDesk_RichTextBox) ctl;
					if (richtextbox.Modified) richtextbox.Modified = false;
					continue;
				} // if

				if (ctl is ExtDesk_TextBox) {
					textbox = (ExtDesk_TextBox) ctl;
					if (textbox.Modified) textbox.Modified = false;
					continue;
				} // if

				if (ctl.Controls != null) {
					ResetModifiedFlags(ctl.Controls);
					continue;
				} // if
			} // foreach
		} // ResetModifiedFlags method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	RestoreWindowPreferences
		//
		// Note:	Set StartPosition to CenterParent to preserve original window
		//			locations when the new window bounds are outside the range of
		//			the owner window.
		//
		/////////////////////////////////////////////////////////////////////////////
		public void RestoreWindowPreferences(bool flgSupportResizing = true) {
			FormWindowState			formWindowState_Window;
			Rectangle				rectangle;
			Size					sizeOriginal;
			ExtCore_SqlTable_WindowPreference				windowpreference;
		
			if (WindowId == 0) throw new ExtCore_Exception();
			if (PreserveWindowPreferences == false) throw new ExtCore_Exception();
	
			sizeOriginal = new Size(Bounds.Width, Bounds.Height);
			ExtDesk_SqlTable_WindowPreference.GetDefaultPreference(context, null, WindowId, WindowPreferenceVersion, out formWindowState_Window, out rectangle, out windowpreference);

			if (rectangle == new Rectangle(0, 0, 0, 0)) {
				WindowState = FormWindowState.Normal;
				StartPosition = FormStartPosition.CenterParent;
			} else {
				if (flgSupportResizing == false) rectangle.Size = sizeOriginal;
				if (formWindowState_Window == FormWindowState.Normal) {
					if (WindowState != FormWindowState.Normal) WindowState = FormWindowState.Normal;
					if (rectangle == new Rectangle(0, 0, 0, 0)) rectangle = DefaultBounds;
					Bounds = rectangle;
				} else {
					if (WindowState != FormWindowState.Normal) WindowState = FormWindowState.Normal;
					Bounds = rectangle;
					WindowState = formWindowState_Window;
				} // else
				CheckpointWindowPreferences();

				if (DisplayOnSameMonitorAsOwner) {
					if (Owner != null) {
						Screen screenOwner = Screen.FromControl(Owner);
						if (Bounds.Left < screenOwner.Bounds.Left) {
							int attempts = 0;
							while (Bounds.Left < screenOwner.Bounds.Left) {
								attempts++;
								if (attempts > 4) break;
								this.Bounds = new Rectangle(
									Bounds.Left + Screen.PrimaryScreen.Bounds.Width,
									Bounds.Top,
									Bounds.Width,
									Bounds.Height
								);
							} // while
						} else {
							int attempts = 0;
							while (Bounds.Left >= screenOwner.Bounds.Right) {
								attempts++;
								if (attempts > 4) break;
								this.Bounds = new Rectangle(
									Bounds.Left - Screen.PrimaryScreen.Bounds.Width,
									Bounds.Top,
									Bounds.Width,
									Bounds.Height
								);
							} // while
						} // if
					} // if
				} // if
			} // else
		} // RestoreWindowPreferences method
	

		/////////////////////////////////////////////////////////////////////////////
		//
		// Return to the calling form.
		//
		/////////////////////////////////////////////////////////////////////////////
		public void ReturnToParentForm() {
			CloseInProgress = true;
			Close();

			if (frmParent != null) {
				frmParent.Activate();
				frmParent.Focus();
			} // if
		} // ReturnToParentForm method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	SaveWindowPreferences
		//
		/////////////////////////////////////////////////////////////////////////////
		public void SaveWindowPreferences() {
			Boolean							flgUpdate, valuechanged;
			FormWindowState					windowstate;
			int								rc;
			Rectangle						rect;
			Screen							screenMain;
			ExtCore_SqlConn						sqlconn;
			ExtCore_SqlTable_WindowPreference						sqlwindowpreference;

			if (globalDesk.formMain == null) {
				// Due to the possible use of Tag.Navigate in lock processing, the
				// SaveWindowPreferences might be performed after the application
				// main form has been disposed.
				return;
			} // if

			if (WindowId == 0) throw new ExtCore_Exception();

			valuechanged = false;

			Rectangle bounds = CheckpointBounds;
			if (WindowState == FormWindowState.Normal) {
				rect = Bounds;
			} else {
				rect = RestoreBounds;
			} // if

			if (WindowState != CheckpointWindowState)
				valuechanged = true;
			if (rect.X != CheckpointBounds.X)
				valuechanged = true;
			if (rect.Y != CheckpointBounds.Y)
				valuechanged = true;
			if (rect.Width != CheckpointBounds.Width)
				valuechanged = true;
			if (rect.Height != CheckpointBounds.Height)
				valuechanged = true;

			if (panelform != null) {
				if (panelform.PreferenceSaveNeeded) {
					valuechanged = true;
				} // if
			} // if
			
			if (valuechanged == false) {
				return;
			} // if
			
			screenMain = ExtDesk_Screen.GetCurrentScreen(context, globalDesk.formMain.WindowState, globalDesk.formMain.Left, globalDesk.formMain.Top);
			if (ExtDesk_Screen.GetCurrentScreen(context, WindowState, rect.Left, rect.Top) != screenMain) {
				return;
			} // if

			sqlwindowpreference = new ExtCore_SqlTable_WindowPreference(context);
			if (sqlwindowpreference.sqldatabase.PrimaryConnectionLocked) return;
			sqlwindowpreference.SelectColumn(sqlwindowpreference.Height);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.LeftSide);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.TopSide);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.UserId);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.Width);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.WindowId);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.PreferenceVersion);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.WindowPreferenceId);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.WindowState);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.PrimaryScreenHeight);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.PrimaryScreenWidth);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.PreviewVisible);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.ColumnWidth1);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.ColumnWidth2);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.ColumnWidth3);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.ContentType);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.ObjectId);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.SplitterDistance);
			sqlwindowpreference.SelectColumn(sqlwindowpreference.ViewType);
			
			sqlconn = OpenInteractiveConnection(sqlwindowpreference.sqldatabase);
			if (sqlconn == null) return;
 
			try {
				if (ExtDesk_SqlRecovery.Execute(context, this,
				   sqlconn, () => {
						sqlwindowpreference.BeginAuditTran(sqlconn, sqlwindowpreference.TableId, 0, "Set window preference");
						sqlwindowpreference.AltWhere(sqlwindowpreference.UserId, "=", context.global.LogonUserIdFromUserTable);
						sqlwindowpreference.AltWhereAnd(sqlwindowpreference.WindowId, "=", WindowId);
						sqlwindowpreference.AltWhereAnd(sqlwindowpreference.PrimaryScreenWidth, "=", Screen.PrimaryScreen.Bounds.Width);
						sqlwindowpreference.AltWhereAnd(sqlwindowpreference.PrimaryScreenHeight, "=", Screen.PrimaryScreen.Bounds.Height);
						rc = sqlwindowpreference.SqlReadConditional(sqlconn);
					if (rc == 0) {
							flgUpdate = false;
							sqlwindowpreference.WindowState.AssignIfDifferent((int) WindowState, ref flgUpdate);
							sqlwindowpreference.LeftSide.AssignIfDifferent(rect.Left - screenMain.Bounds.Left, ref flgUpdate);
							sqlwindowpreference.TopSide.AssignIfDifferent(rect.Top - screenMain.Bounds.Top, ref flgUpdate);
							sqlwindowpreference.Width.AssignIfDifferent(rect.Width, ref flgUpdate);
							sqlwindowpreference.Height.AssignIfDifferent(rect.Height, ref flgUpdate);
							sqlwindowpreference.PreferenceVersion.AssignIfDifferent(WindowPreferenceVersion, ref flgUpdate);
							if (panelform != null) {
								sqlwindowpreference.PreviewVisible.AssignIfDifferent(panelform.PreviewVisible);
								sqlwindowpreference.ColumnWidth1.AssignIfDifferent(panelform.ColumnWidth1);
								sqlwindowpreference.ColumnWidth2.AssignIfDifferent(panelform.ColumnWidth2);
								sqlwindowpreference.ColumnWidth3.AssignIfDifferent(panelform.ColumnWidth3);
								sqlwindowpreference.ContentType.AssignIfDifferent(panelform.ContentType);
								sqlwindowpreference.ObjectId.AssignIfDifferent(panelform.ObjectId);
								sqlwindowpreference.SplitterDistance.AssignIfDifferent(panelform.SplitterDistance);
								sqlwindowpreference.ViewType.AssignIfDifferent(panelform.ViewType);
							} // if
							sqlwindowpreference.SqlUpdate(sqlconn, sqlwindowpreference.WindowPreferenceId.Data);

					} else {
							sqlwindowpreference.WindowId.Data = WindowId;
							sqlwindowpreference.UserId.Data = context.global.LogonUserIdFromUserTable;
							sqlwindowpreference.WindowState.Data = (int) WindowState;
							sqlwindowpreference.LeftSide.Data = rect.Left - screenMain.Bounds.Left;
							sqlwindowpreference.TopSide.Data = rect.Top - screenMain.Bounds.Top;
							sqlwindowpreference.Width.Data = rect.Width;
							sqlwindowpreference.Height.Data = rect.Height;
							sqlwindowpreference.PrimaryScreenWidth.Data = Screen.PrimaryScreen.Bounds.Width;
							sqlwindowpreference.PrimaryScreenHeight.Data = Screen.PrimaryScreen.Bounds.Height;
							sqlwindowpreference.PreferenceVersion.Data = WindowPreferenceVersion;
							if (panelform != null) {
								sqlwindowpreference.PreviewVisible.Data = panelform.PreviewVisible;
								sqlwindowpreference.ColumnWidth1.Data = panelform.ColumnWidth1;
								sqlwindowpreference.ColumnWidth2.Data = panelform.ColumnWidth2;
								sqlwindowpreference.ColumnWidth3.Data = panelform.ColumnWidth3;
								sqlwindowpreference.ContentType.Data = panelform.ContentType;
								sqlwindowpreference.ObjectId.Data = panelform.ObjectId;
								sqlwindowpreference.SplitterDistance.Data = panelform.SplitterDistance;
								sqlwindowpreference.ViewType.Data = panelform.ViewType;
							} // if
							sqlwindowpreference.SqlInsert(sqlconn);
						} // else
				
						sqlwindowpreference.CommitAuditTran(sqlconn);
					return SqlResult.OK;
				   } // lambda
				) == SqlResult.Fail) return;
						
				globalDesk.GetWindowPreferenceRecords_Refresh(sqlconn);
			} finally {
				sqlconn.Close();
			} // try-finally

			CheckpointWindowPreferences();
		} // SaveWindowPreferences method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	SetWindowTitle
		//
		/////////////////////////////////////////////////////////////////////////////
		public virtual void SetWindowTitle(String strTitle) {
			Text = strTitle;
			if (WindowTreeNode != null) {
				WindowTreeNode.Text = strTitle;
			} // if
		} // SetWindowTitle method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	ShowDlg
		//
		// Synposis:	Displays a form as a dialog, but this routine always first
		//					clears the 'Processing' global indicator.
		//
		/////////////////////////////////////////////////////////////////////////////
		public DialogResult ShowDlg() {
			DialogResult		dialogresult;
			Boolean				flgSaveProcessing;
			
			flgSaveProcessing = context.global.Processing;
			context.global.Processing = false;
			try {
				Initializing = false;
				dialogresult = this.ShowDialog();
			} finally {
				context.global.Processing = flgSaveProcessing;
			} // finally
			return dialogresult;
		} // ShowDlg method
		
		
		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:	WindowList_AddTab
		//
		/////////////////////////////////////////////////////////////////////////////
		public void WindowList_AddTab(ExtDesk_Form frm) {
			ExtDesk_TabPage				tabpage;
			
			globalDesk.MdiParent.MenuTabControl.Visible = true;
			tabpage = new ExtDesk_TabPage(context);
			tabpage.Parent = globalDesk.MdiParent.MenuTabControl;
			tabpage.Text = frm.Text;
			tabpage.Show();
			frm.ChildTabPageMDI = tabpage;
			frm.ParentTabControlMDI = globalDesk.MdiParent.MenuTabControl;

			frm.Focus();
			globalDesk.MdiParent.MenuTabControl.SelectedTab = tabpage;
		} // WindowList_AddTab


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_Activated
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_Activated(Object sender, EventArgs eventargs) {
			try {
				EventHandler_Activated(sender, eventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_Activated method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_Closed
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_Closed(Object sender, EventArgs eventargs) {
			try {
				EventHandler_Closed(sender, eventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_Closed method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_Closing
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_Closing(Object sender, CancelEventArgs canceleventargs) {
			try {
				EventHandler_Closing(sender, canceleventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_Closing method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_Deactivate
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_Deactivate(Object sender, EventArgs eventargs) {
			try {
				EventHandler_Deactivate(sender, eventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_Deactivate method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_Disposed
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_Disposed(Object sender, EventArgs eventargs) {
			try {
				EventHandler_Disposed(sender, eventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_Disposed method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_FormClosed
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_FormClosed(Object sender, FormClosedEventArgs formclosedeventargs) {
			try {
				EventHandler_FormClosed(sender, formclosedeventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_FormClosed method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_FormClosing
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_FormClosing(Object sender, FormClosingEventArgs formclosingeventargs) {
			try {
				EventHandler_FormClosing(sender, formclosingeventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_FormClosing method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_Load
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_Load(Object sender, EventArgs eventargs) {
			try {
				EventHandler_Load(sender, eventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_Load method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_LocationChanged
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_LocationChanged(Object sender, EventArgs eventargs) {
			try {
				EventHandler_LocationChanged(sender, eventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_LocationChanged method


		/////////////////////////////////////////////////////////////////////////////
		//
		// Method:		Wrap_MdiChildActivate
		//
		/////////////////////////////////////////////////////////////////////////////
		public void Wrap_MdiChildActivate(Object sender, EventArgs eventargs) {
			try {
				EventHandler_MdiChildActivate(sender, eventargs);
			} catch (Exception exception) {
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, exception);
			} // catch
		} // Wrap_MdiChildActivate method
		#endregion
	} // ExtDesk_Form
} // ExtDeskNet namespace
