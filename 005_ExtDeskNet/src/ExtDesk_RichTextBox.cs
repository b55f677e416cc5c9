using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Rich text box of the desktop forms: bound to a descriptor through Dobj, with a checkpoint
    /// of its text to restore, edit switching that keeps its read-only state, fixed-width fonts,
    /// and printing of its text (page breaks come from PageBreak) through myPrintDocument.
    /// </summary>
    public class ExtDesk_RichTextBox : RichTextBox
    {
        public const char PageBreakCharacter = '\f';

        public ExtCore_Context context { get; set; }
        public ExtCore_DescObj Dobj { get; set; }
        public ExtDesk_Label ctlLabel { get; set; }
        public string Checkpoint_Text { get; set; }
        public bool ReadOnlySettingBeforeDisableEdit { get; set; }
        public Color ReadOnlyBackColor { get; set; } = SystemColors.Control;
        public string TransactionLogDescription { get; set; }
        /// <summary>The user registry key the save dialog's folder is remembered under (0: none).</summary>
        public int RegistryKey_Directory { get; set; }
        /// <summary>The file name the save dialog offers first.</summary>
        public string SaveAsInitialFileName { get; set; }
        /// <summary>The extension the save dialog offers first ("rtf" when none is set).</summary>
        public string SaveAsInitialExt { get; set; } = "rtf";
        public PrintDocument myPrintDocument { get; set; }

        private int intPrintPosition;

        public ExtDesk_Control_Extension Extension
        {
            get { return (ExtDesk_Control_Extension)base.Tag; }
        }

        public new object Tag
        {
            get { return Extension.Tag; }
            set { Extension.Tag = value; }
        }

        public ExtDesk_RichTextBox() : this(null)
        {
        }

        public ExtDesk_RichTextBox(ExtCore_Context context)
        {
            this.context = context;
            base.Tag = new ExtDesk_Control_Extension(context, this);
            myPrintDocument = new PrintDocument();
            myPrintDocument.BeginPrint += OnBeginPrint;
            myPrintDocument.PrintPage += OnPrintPage;
        }

        // ----- text

        public void SetText(string strText)
        {
            Text = strText;
        }

        public void ModifyText(string strText)
        {
            Text = strText;
            Modified = true;
        }

        public void ModifyTextIfDifferent(string strText)
        {
            if (strText != Text)
            {
                Text = strText;
                Modified = true;
            }
        }

        /// <summary>
        /// Appends rich text (RTF) at the end of the box.
        /// </summary>
        public void AppendRtf(string strRtf)
        {
            SelectionStart = TextLength;
            SelectionLength = 0;
            SelectedRtf = strRtf;
        }

        public void WriteLine(string strLine)
        {
            AppendText(strLine + Environment.NewLine);
        }

        /// <summary>
        /// Ends the printed page here: the rest of the text prints on a new page.
        /// </summary>
        public void PageBreak()
        {
            AppendText(PageBreakCharacter.ToString());
        }

        public void Checkpoint()
        {
            Checkpoint_Text = Text;
        }

        public void Restore()
        {
            if (Text != Checkpoint_Text)
            {
                Text = Checkpoint_Text;
            }
        }

        public virtual string GetSql(string strColumnName)
        {
            return ExtCore_SqlParse.GetSql(context, strColumnName, Text, false);
        }

        public virtual string GetSql()
        {
            if (Dobj == null)
            {
                throw new ExtCore_Exception();
            }
            return GetSql(Dobj.SqlColName);
        }

        // ----- appearance and editing

        public void SetFontBold()
        {
            Font = ExtDesk_Font.SegoeUI_8pt_Bold;
        }

        public void SetFixedWidthFont8()
        {
            Font = ExtDesk_Font.LucidaConsole_8pt_Regular;
        }

        public void SetFixedWidthFont10()
        {
            Font = ExtDesk_Font.LucidaConsole_10pt_Regular;
        }

        public void SetReadOnly(bool flgReadOnly)
        {
            ReadOnly = flgReadOnly;
        }

        public void DisableEdit()
        {
            ReadOnlySettingBeforeDisableEdit = ReadOnly;
            ReadOnly = true;
        }

        public void EnableEdit()
        {
            ReadOnly = ReadOnlySettingBeforeDisableEdit;
        }

        public void OnClickCopy(object sender, EventArgs evArgs)
        {
            if (SelectionLength > 0)
            {
                Copy();
            }
            else
            {
                Clipboard.SetText(Text);
            }
        }

        /// <summary>
        /// Saves the contents to a file the user picks: rich text for .rtf, plain text otherwise.
        /// </summary>
        public void OnClick_SaveFile(object sender, EventArgs evArgs)
        {
            SaveFile();
        }

        public void SaveFile()
        {
            using (SaveFileDialog savefiledialog = new SaveFileDialog())
            {
                savefiledialog.Filter = "Rich Text Format (*.rtf)|*.rtf|Text Files (*.txt)|*.txt";
                savefiledialog.DefaultExt = SaveAsInitialExt;
                savefiledialog.FileName = SaveAsInitialFileName;
                if (RegistryKey_Directory != 0)
                {
                    savefiledialog.InitialDirectory = ExtCore_User.GetRegistry(context, RegistryKey_Directory, System.IO.Directory.GetCurrentDirectory());
                }
                if (savefiledialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                string strDirectory = System.IO.Path.GetDirectoryName(savefiledialog.FileName);
                if (RegistryKey_Directory != 0 && savefiledialog.InitialDirectory != strDirectory)
                {
                    ExtCore_User.SetRegistry(context, RegistryKey_Directory, strDirectory);
                }
                bool flgRtf = savefiledialog.FileName.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase);
                SaveFile(savefiledialog.FileName, flgRtf ? RichTextBoxStreamType.RichText : RichTextBoxStreamType.PlainText);
            }
        }

        public void OnClickCut(object sender, EventArgs evArgs)
        {
            Cut();
        }

        public void OnClickPaste(object sender, EventArgs evArgs)
        {
            Paste();
        }

        public void OnClickSelectAll(object sender, EventArgs evArgs)
        {
            SelectAll();
        }

        public void OnClickUndo(object sender, EventArgs evArgs)
        {
            Undo();
        }

        public void OnClickRedo(object sender, EventArgs evArgs)
        {
            Redo();
        }

        public void OnClickSpellCheck(object sender, EventArgs evArgs)
        {
            SpellCheck();
        }

        /// <summary>
        /// Checks the spelling of the box text word by word in the spell checker's dialog.
        /// </summary>
        public void SpellCheck()
        {
            new Syncfusion.Windows.Forms.Tools.SpellCheckerAdv().SpellCheck(new TextBoxSpellEditor(this));
        }

        /// <summary>
        /// Makes intLength characters from intStart bold, keeping their font family and size.
        /// </summary>
        public void SetSelectionFontBold(int intStart, int intLength)
        {
            Select(intStart, intLength);
            SelectionFont = new Font(SelectionFont ?? Font, FontStyle.Bold);
            Select(0, 0);
        }

        public virtual bool IsDataPresent()
        {
            return Text != "";
        }

        /// <summary>
        /// Reports an edit of a bound box to the panel or form it is on, as the other layout
        /// controls do.
        /// </summary>
        public void OnTextChanged_Layout(object sender, EventArgs evArgs)
        {
            ExtDesk_Panel_Form panelform = ExtDesk_Control_ExtensionMethods.GetTopLevelPanel(this);
            if (panelform == null)
            {
                ExtDesk_Form form = ExtDesk_Control_ExtensionMethods.GetTopLevelForm(this);
                if (form == null || form.Initializing)
                {
                    return;
                }
                form.ControlsUpdated = true;
                if (Dobj != null)
                {
                    form.BoundControlsUpdated = true;
                    form.BoundControlTextChanged_Rich();
                }
            }
            else
            {
                if (panelform.Initializing)
                {
                    return;
                }
                panelform.ControlsUpdated = true;
                if (Dobj != null)
                {
                    panelform.BoundControlsUpdated = true;
                    panelform.BoundControlTextChanged();
                }
            }
        }

        // ----- printing

        public void ShowPrintDialog()
        {
            using (PrintDialog printdialog = new PrintDialog())
            {
                printdialog.UseEXDialog = true;
                printdialog.Document = myPrintDocument;
                if (printdialog.ShowDialog(this) == DialogResult.OK)
                {
                    myPrintDocument.Print();
                }
            }
        }

        public void ShowPrintDialog(object sender, EventArgs evArgs)
        {
            ShowPrintDialog();
        }

        public void ShowPageSetup()
        {
            using (PageSetupDialog pagesetupdialog = new PageSetupDialog())
            {
                pagesetupdialog.Document = myPrintDocument;
                pagesetupdialog.ShowDialog(this);
            }
        }

        public void ShowPrintPreview()
        {
            using (PrintPreviewDialog printpreviewdialog = new PrintPreviewDialog())
            {
                printpreviewdialog.Document = myPrintDocument;
                printpreviewdialog.ShowDialog(this);
            }
        }

        public void Print()
        {
            myPrintDocument.Print();
        }

        private void OnBeginPrint(object sender, PrintEventArgs printeventargs)
        {
            intPrintPosition = 0;
        }

        /// <summary>
        /// Prints as much of the text as fits in the page's margins, wrapped at word boundaries;
        /// a page break character ends the page early.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs printpageeventargs)
        {
            string strText = Text;
            string strRest = strText.Substring(Math.Min(intPrintPosition, strText.Length));
            int intBreak = strRest.IndexOf(PageBreakCharacter);
            string strPage = (intBreak >= 0) ? strRest.Substring(0, intBreak) : strRest;
            int intCharactersFitted;
            int intLinesFilled;
            using (StringFormat stringformat = new StringFormat())
            {
                stringformat.Trimming = StringTrimming.Word;
                printpageeventargs.Graphics.MeasureString(strPage, Font, printpageeventargs.MarginBounds.Size, stringformat, out intCharactersFitted, out intLinesFilled);
                printpageeventargs.Graphics.DrawString(strPage.Substring(0, intCharactersFitted), Font, Brushes.Black, printpageeventargs.MarginBounds, stringformat);
            }
            intPrintPosition += intCharactersFitted;
            if (intBreak >= 0 && intCharactersFitted >= strPage.Length)
            {
                intPrintPosition += 1;
            }
            printpageeventargs.HasMorePages = intPrintPosition < strText.Length;
        }
    }
}
