using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Prints a grid unit through ExtDesk_Print_DataGridUnit: ShowDlg asks for the printer (or,
    /// with LaunchPrintPreviewAsModalDialog, opens a print preview) and prints the grid.
    /// </summary>
    public class ExtDesk_Form_Print_DataGridUnit : ExtDesk_Form
    {
        public ExtDesk_DataGridUnit datagridunit { get; set; }
        public ExtDesk_Print_DataGridUnit printdatagridunit { get; set; }
        public bool LaunchPrintPreviewAsModalDialog { get; set; }

        public ExtDesk_Form_Print_DataGridUnit(ExtCore_Context context, ExtDesk_Form formParent, ExtDesk_DataGridUnit datagridunit) : base(context)
        {
            Construct_Prologue(formParent);
            this.datagridunit = datagridunit;
            printdatagridunit = new ExtDesk_Print_DataGridUnit(context);
            printdatagridunit.datagridunit = datagridunit;
            printdatagridunit.formParent = formParent;
            Construct_Epilogue();
        }

        public new DialogResult ShowDlg()
        {
            printdatagridunit.PreviewBeforePrinting = LaunchPrintPreviewAsModalDialog;
            printdatagridunit.Launch();
            return DialogResult.OK;
        }
    }
}
