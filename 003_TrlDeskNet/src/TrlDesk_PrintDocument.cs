/*
 * Base for printable reports: a subclass overrides Run to gather data and fill the document.
 * Launch drives it by choosing a parent form, calling Run and, unless Run reports a cancel,
 * showing the result in a print preview card. While Run works it can use the Progress methods,
 * which all share the single frmProgress field. ProgressOpen must come first and throws if a form
 * is already open; ProgressMessage, ProgressStep and ProgressClose throw if none is open, and
 * ProgressClose clears the field so a later ProgressOpen can succeed. The constructor loads a logo
 * bitmap into ReportBmp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDocument : ExtDesk_i_PrintEngine
	{
		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

	// PROGRESS FORM

		// Opened by on of overloaded Open methods and closed
		// by close. All PrintDocumentss share the same global form,
		// and existence of multiple forms at same time should not
		// happen. That's why form exists here and not in the
		// class, because defining another PrintDocuments will
		// requier a new form.
		
		public ExtDesk_Compact_Progress frmProgress; // Null when not open
		
	// PROGRESS BOX CLIENT CANCEL

		public bool ProgressCancel // ITO:TrlDesk_PrintDocument.ProgressCancel
		{
			// Lets Run poll between steps whether the user cancelled in the progress form; reading
			// it before ProgressOpen or after ProgressClose throws.
			get
			{
			// NOT OPEN
			
				if (frmProgress == null)
					throw new ExtCore_Exception(
                        "Progress box was never created.",
                        @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\Other\TrlDesk_PrintDocument.CS",
                        "ProgressCancel", 21);
					
			// RETURN
			
				return frmProgress.Cancel;
			}
			
		} // ProgressCancel
		
	// REPORT BITMAP
	
		System.Reflection.Assembly Assembly = System.Reflection.Assembly.GetCallingAssembly();

	// FRM PARENT

		public ExtDesk_Form frmParent;

	// DATA

		public TrlDesk_Card_Reports_Data data;

	// CONSTRUCTOR

		public TrlDesk_PrintDocument(TrlCore_Context context): base(context)
		{
			// BITMAP
		
			Bitmap bmp = new Bitmap(TrlDesk_Resource.GetStream(context, "tb_logo_onwhite_600_120wide.tif"));
			// ReportBmp is not declared in this class, so the bitmap is handed to the inherited
			// engine member.
			this.ReportBmp = bmp;
		} // constructor
	
		/// <summary>
		/// A sender that is an ExtDesk_Form becomes the parent of both the progress form and the
		/// preview; any other sender falls back to the global MDI parent.
		/// </summary>
		public static void Launch(Object sender, TrlDesk_PrintDocument printdocument)
		{
		// CTX
		
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Global global = context.GlobalDesk();
			
		// FORM PARENT
		
			if (sender is ExtDesk_Form)
				printdocument.frmParent = (ExtDesk_Form)sender;
			else
				printdocument.frmParent = global.MdiParent;
				
		// RUN TO BE SPECIFIC TO EACH REPORT
			
			bool flgCancel = printdocument.Run();
			
			// Run returns true to mean cancelled, so the preview is skipped; the default Run
			// returns false and the preview still opens.
			if (flgCancel == true) return;

		// PREVIEW
		
 			ExtDesk_Card_PrintPreview frm =
				new ExtDesk_Card_PrintPreview(context, printdocument.frmParent, "");
			
			// The preview control renders this same document object, so whatever Run prepared is
			// what appears.
			frm.ctlPrintPreview.Document = printdocument;
 			printdocument.frmParent.CallDialogDepending(frm);
 			
		} // Launch

		public void ProgressClose() // ITO:TrlDesk_PrintDocument.ProgressClose
		{
			if (frmProgress == null)
				throw new ExtCore_Exception(
                    "Progress form is not open.  It may have already been closed, or perhaps it was never opened.",
                    @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\Other\TrlDesk_PrintDocument.CS",
                    "ProgressClose", 87);
			
			frmProgress.Close();
			// Clearing the field is what lets ProgressOpen accept a new form later.
			frmProgress = null;
		} // ProgressClose

		public void ProgressMessage(string strText)
		{
			if (frmProgress == null)
				throw new ExtCore_Exception(
                    "Progress form is not open.  Before issuing Message call, you must open progress form.",
                    @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\Other\TrlDesk_PrintDocument.CS",
                    "ProgressMessage", 96);
			
			frmProgress.SetText(strText);
			// Handing control to ExtCore_Application.DoEvents after each update gives the progress
			// text a chance to repaint while Run keeps working.
			ExtCore_Application.DoEvents(context);
		}  // ProgressMessage

		public ExtDesk_Compact_Progress ProgressOpen(int intSize) // ITO:TrlDesk_PrintDocument.ProgressOpen
		{
			if (frmProgress != null)
				throw new ExtCore_Exception(
                    "Progress form is already active.  Prior progress form must be closed before opening another one.",
                    @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\Other\TrlDesk_PrintDocument.CS",
                    "ProgressOpen", 105);

			// The new progress form receives frmParent, so Launch should have set frmParent before
			// Run opens progress.
			frmProgress = new ExtDesk_Compact_Progress(context, frmParent, intSize);
			frmProgress.Launch(); // Shows itself without form modal via threading
		
			// Returned so the caller can also work with the form directly; the field still holds
			// it.
			return frmProgress;
		} // ProgressOpen

		public void ProgressReset(int intSize) // ITO:TrlDesk_PrintDocument.ProgressReset
		{
			// Calls the form directly, so ProgressOpen must have run first.
			frmProgress.Reset(intSize);
		} // ProgressReset
		
		/// <summary>
		/// The three Step overloads differ only in what they pass to the form's Step: nothing, a
		/// step count, or a message.
		/// </summary>
		public void ProgressStep() // ITO:TrlDesk_PrintDocument.ProgressStep
		{
			if (frmProgress == null)
				throw new ExtCore_Exception(
                    "Progress form is not open.  Before issuing Step call, you must open progress form.",
                    @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\Other\TrlDesk_PrintDocument.CS",
                    "ProgressStep", 121);
			
			frmProgress.Step();
			ExtCore_Application.DoEvents(context);
		} // ProgressStep

		public void ProgressStep(int intStep) // ITO:TrlDesk_PrintDocument.ProgressStep
		{
			if (frmProgress == null)
				throw new ExtCore_Exception(
                    "Progress form is not open.  Before issuing Step call, you must open progress form.",
                    @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\Other\TrlDesk_PrintDocument.CS",
                    "ProgressStep", 130);
			
			frmProgress.Step(intStep);
			ExtCore_Application.DoEvents(context);
		} // ProgressStep

		public void ProgressStep(string strMessage) // ITO:TrlDesk_PrintDocument.ProgressStep
		{
			if (frmProgress == null)
                throw new ExtCore_Exception(
                    "Progress form is not open.  Before issuing Step call, you must open progress form.",
                    @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\Other\TrlDesk_PrintDocument.CS",
                    "ProgressStep", 139);
			
			frmProgress.Step(strMessage);
			ExtCore_Application.DoEvents(context);	
		} // ProgressStep
		
	// RUN

		public virtual bool Run() // ITO:TrlDesk_PrintDocument.Run
		{
			MessageBox.Show(ExtCore_Debug
				.GetSourceLoc(
                    "Run", @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\Other\TrlDesk_PrintDocument.CS",
                    147)
				
				+ " - Run method should be overwridden.");
				
			// Returning false means not cancelled, so Launch still opens the preview after this
			// warning.
			return false;
			
		} // Run
		
	} // class	
} // namespace
