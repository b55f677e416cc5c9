/*
 * Masked phone-number text box. The USA style keeps entries in a fixed 14-character "(xxx)
 * xxx-xxxx" layout, and there are also a Great Britain style and a free Text style. Key presses,
 * clicks, arrow and command keys, the context menu and clipboard actions are caught and rewritten
 * slot by slot into the mask. After an edit, FireContextChangedDelegate notifies the one handler
 * registered through RegisterContentChanged. PhoneNumberStyle picks the branch in the editing
 * methods, and in click, key-press, command-key and menu handling Great Britain style hands off to
 * the base text box. PrepareForSearching switches the mask to underscores and allows wildcard
 * keys, and GetSql turns the shown text into a query fragment.
 */
using ExtCore;
using System;
using System.Drawing;
using System.Runtime;
using System.Windows.Forms;

namespace ExtDeskNet
{
    /// <summary>
    /// Style-specific methods read PhoneNumberStyle as an int and cast it. Any value outside USA,
    /// GreatBritain and Text makes the dispatching switches throw ExtCore_Exception.
    /// </summary>
    public class ExtDesk_PhoneBox : ExtDesk_TextBox
    {
        /// <summary>
        /// Adds nothing to base construction, so a new box starts in USA style, not for searching,
        /// with blank fill until those properties are changed or SetStyleForNation or
        /// PrepareForSearching is called.
        /// </summary>
        public ExtDesk_PhoneBox(ExtCore_Context context) : base(context)
        {
        }
        /// <summary>
        /// Single subscriber slot: RegisterContentChanged refuses a second handler.
        /// FireContextChangedDelegate invokes it with this as sender and null event args.
        /// </summary>
        public EventHandler EventHandler_ContentChanged { get; set; }
        /// <summary>
        /// These menu item references are assigned only when CreateContextMenuStrip builds its own
        /// menu (non Great Britain styles). For Great Britain they stay null, and the Properties
        /// item is assigned only in developer mode.
        /// </summary>
        private ExtDesk_ToolStripMenuItem menuitemCopyStrip { get; set; }
        private ExtDesk_ToolStripMenuItem menuitemCutStrip { get; set; }
        private ExtDesk_ToolStripMenuItem menuitemDeleteStrip { get; set; }
        private ExtDesk_ToolStripMenuItem menuitemPasteStrip { get; set; }
        private ExtDesk_ToolStripMenuItem menuitemPropertiesStrip { get; set; }
        private ExtDesk_ToolStripMenuItem menuitemSelectAllStrip { get; set; }
        private ExtDesk_ToolStripMenuItem menuitemUndoStrip { get; set; }

        //Property decl
        public bool UsedForSearching { get; set; } = false;
        /// <summary>
        /// FillChar refills parts in DeleteSelection_USA and DeleteSelection_GreatBritain, while
        /// FillString is written by Backspace and the Delete key. PrepareForSearching changes both
        /// together; they should hold the same character, or blanked slots would mix two fill
        /// characters.
        /// </summary>
        public Char FillChar { get; set; } = ' ';
        public string FillString { get; set; } = " ";
        /// <summary>
        /// Holds an ExtCore_Enum_PhoneNumberStyle value as an int. Changing it does not rewrite
        /// Text, so SetInitial or Clear is needed afterwards to get the matching empty content.
        /// </summary>
        public int PhoneNumberStyle { get; set; } = (int)ExtCore_Enum_PhoneNumberStyle.USA;

        /// <summary>
        /// With no selection, the whole Text (mask characters included) goes to the clipboard, and
        /// Great Britain style also copies the whole Text. Otherwise the text is passed with 14 to
        /// ExtCore_String.AppendToLength, and the selected range is cut from that result.
        /// </summary>
        public void ActionCopy()
        {
            string tmp = null;
            if (SelectionLength == 0)
            {
                Clipboard.SetDataObject(Text);
                return;
            }

            if (PhoneNumberStyle == (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain)
            {
                Clipboard.SetDataObject(Text);
                return;
            }

            switch ((ExtCore_Enum_PhoneNumberStyle)PhoneNumberStyle)
            {
                case ExtCore_Enum_PhoneNumberStyle.USA:
                    {
                        tmp = ExtCore_String.AppendToLength(context, Text,14);
                        break;
                    }

                case ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                    {
                        tmp = ExtCore_String.AppendToLength(context, Text, 14);
                        break;
                    }

                case ExtCore_Enum_PhoneNumberStyle.Text:
                    {
                        tmp = ExtCore_String.AppendToLength(context, Text, 14);
                        break;
                    }

                default:
                    {
                        throw new ExtCore_Exception();
                    }
            }

            // Example: Text "(123) 456-7890" with SelectionStart 1 and SelectionLength 3 puts
            // "123" on the clipboard, because the range uses the indices of the displayed text.
            tmp = tmp.Substring(SelectionStart, SelectionLength);
            Clipboard.SetDataObject(tmp);
        }

        /// <summary>
        /// When ReadOnly, nothing happens, not even the copy. The copy runs first so the clipboard
        /// holds the data before it is removed. With a selection only that range is blanked; with
        /// no selection the whole Text was copied and the box is reset to its initial mask and
        /// marked Modified.
        /// </summary>
        public void ActionCut()
        {
            if (ReadOnly)
            {
                return;
            }

            ActionCopy();

            if (SelectionLength != 0)
            {
                DeleteSelection();
                FireContextChangedDelegate();
                return;
            }
            else
            {
                SetInitial();
                Modified = true;
                FireContextChangedDelegate();
            }
        }
        /// <summary>
        /// Same branching as ActionCut without the copy. An empty selection clears the entire box
        /// rather than one character, because that branch calls SetInitial. Both branches notify
        /// the content-changed handler.
        /// </summary>
        public void ActionDelete()
        {
            if (ReadOnly)
            {
                return;
            }

            if (SelectionLength != 0)
            {
                DeleteSelection();
                FireContextChangedDelegate();
                return;
            }
            else
            {
                SetInitial();
                Modified = true;
                FireContextChangedDelegate();
            }
        }
        /// <summary>
        /// Clipboard text replaces the content only after it passes the check for the current
        /// style. A bad USA or Great Britain number shows a message box and leaves Text as it was.
        /// ReadOnly, or a clipboard with no text, returns silently.
        /// </summary>
        public void ActionPaste()
        {
            string clipstring;
            string data = null;
            bool badformat;

            if (ReadOnly)
            {
                return;
            }

            // DataFormats.Text with autoconvert true lets other text formats be converted. A null
            // result means the clipboard holds nothing convertible to text.
            clipstring = (string)Clipboard.GetDataObject().GetData(DataFormats.Text, true); //true = autoconvert
            if (clipstring == null)
            {
                return;
            }

            // Trailing whitespace is removed before the length tests, so "123\r\n" copied from a
            // line still counts as a 3-digit area code.
            clipstring = clipstring.TrimEnd();
            switch (this.PhoneNumberStyle)
            {
                case (int)ExtCore_Enum_PhoneNumberStyle.USA:
                    {
                        // A bare 3-digit numeric clip with the caret at index 4 or earlier (inside
                        // the area code or on its closing parenthesis) replaces only the area code
                        // through UpdateAreaCode_USA. Example: caret 2 and clip "987" update the
                        // area code, while caret 7 sends the same clip to the full-number parser
                        // below.
                        if ((clipstring.Length == 3) && (SelectionStart <= 4) && ExtCore_String.IsNumeric(context, clipstring))
                        {
                            Text = ExtCore_Phone.UpdateAreaCode_USA(context, Text, clipstring);
                            Modified = true;
                            FireContextChangedDelegate();
                            return;
                        }

                        // Any other clip is parsed as a whole number. The badformat flag decides
                        // between rejecting the paste and using data as the new Text.
                        data = ExtCore_Phone.GetFullFromSource_USA(context, clipstring, out badformat);
                        if (badformat)
                        {
                            MessageBox.Show("Unable to paste -- invalid phone format in clipboard");
                            return;
                        }

                        break;
                    }

                case (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                    {
                        // Same shortcut for Great Britain, with a 5-digit numeric clip and the
                        // caret at index 6 or earlier, handled by UpdateAreaCode_GreatBritain.
                        if ((clipstring.Length == 5) && (SelectionStart <= 6) && ExtCore_String.IsNumeric(context, clipstring))
                        {
                            Text = ExtCore_Phone.UpdateAreaCode_GreatBritain(context, Text, clipstring);
                            Modified = true;
                            FireContextChangedDelegate();
                            return;
                        }

                        data = ExtCore_Phone.GetFullFromSource_GreatBritain(context, clipstring, out badformat);
                        // Writes the source location from ExtCore_Debug to the console; it does
                        // not change the paste result.
                        System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                        if (badformat)
                        {
                            MessageBox.Show("Unable to paste -- invalid phone format in clipboard");
                            return;
                        }

                        break;
                    }

                case (int)ExtCore_Enum_PhoneNumberStyle.Text:
                    // Text style takes the trimmed clipboard string as it is, with no format
                    // check.
                    data = clipstring;
                    break;
                default:
                    {
                        throw new ExtCore_Exception();
                    }
            }

            // The whole Text is replaced whatever was selected, and no caret position is set here.
            Text = data;
            Modified = true;
            FireContextChangedDelegate();
        }
        /// <summary>
        /// Ignored when ReadOnly. Otherwise the base undo runs and the handler is notified
        /// unconditionally, even if the undo changed nothing.
        /// </summary>
        public void ActionUndo()
        {
            if (ReadOnly)
            {
                return;
            }

            base.ActionUndo();
            FireContextChangedDelegate();
        }
        /// <summary>
        /// Null is ignored. Unlike SetInitial, only Text is reset: the caret, Modified and the
        /// content-changed handler are left alone. For Great Britain and Text styles the box ends
        /// up empty.
        /// </summary>
        public static void Clear(ExtDesk_PhoneBox phonebox)
        {
            if (phonebox != null)
            {
                phonebox.Text = phonebox.GetInitialText();
            }
        }
        /// <summary>
        /// Great Britain style gets the base menu unchanged. Other styles get Undo, Cut, Copy,
        /// Paste, Delete and Select All wired to the OnContext handlers, which report exceptions
        /// rather than letting them escape, unless shutdown was requested.
        /// </summary>
        public override ExtDesk_ContextMenuStrip CreateContextMenuStrip()
        {
            if (PhoneNumberStyle == (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain)
            {
                return (base.CreateContextMenuStrip());
            }

            ExtDesk_ContextMenuStrip menustrip = new ExtDesk_ContextMenuStrip(context);

            // The ampersand in each caption marks the keyboard mnemonic letter, following WinForms
            // menu text rules.
            menuitemUndoStrip = menustrip.CreateMenuItem("&Undo", null, OnContextUndo);
            menuitemUndoStrip.Image = ExtDesk_Icon.undo_square16;
            menustrip.CreateDivider();
            menuitemCutStrip = menustrip.CreateMenuItem("Cu&t", null, OnContextCut);
            menuitemCutStrip.Image = ExtDesk_Icon.cut_clipboard16;
            menuitemCopyStrip = menustrip.CreateMenuItem("&Copy", null, OnContextCopy);
            menuitemCopyStrip.Image = ExtDesk_Icon.copy_clipboard16;
            menuitemPasteStrip = menustrip.CreateMenuItem("&Paste", null, OnContextPaste);
            menuitemPasteStrip.Image = ExtDesk_Icon.paste_clipboard16;
            menuitemDeleteStrip = menustrip.CreateMenuItem("&Delete", null, OnContextDelete);
            menuitemDeleteStrip.Image = ExtDesk_Icon.delete_x16;
            menustrip.CreateDivider();
            menuitemSelectAllStrip = menustrip.CreateMenuItem("Select &All", null, OnContextSelectAll);
            menuitemSelectAllStrip.Image = ExtDesk_Icon.select_all_16;

            // The Activity entry appears only when an activity handler is set on the box, and it
            // gets no icon.
            if (EventHandler_Activity != null)
            {
                menustrip.CreateDivider();
                menuitemActivityStrip = menustrip.CreateMenuItem("Activity...", null, ActionActivity);
            }

            // The properties entry is offered only while the global Developer flag is on.
            if (context.@global.Developer)
            {
                menustrip.CreateDivider();
                menuitemPropertiesStrip = menustrip.CreateMenuItem("[Internal] PhoneBox Properties...", null, OnControlProperties);
                menuitemPropertiesStrip.Image = ExtDesk_Icon.properties16;
            }

            return (menustrip);
        }
        /// <summary>
        /// Masked styles never shorten the text here: selected characters are overwritten with
        /// FillChar so the 14-character layout holds, while Text style really removes the range. No
        /// handler is fired here; each caller calls FireContextChangedDelegate itself.
        /// </summary>
        public void DeleteSelection()
        {
            switch ((ExtCore_Enum_PhoneNumberStyle)PhoneNumberStyle)
            {
                case ExtCore_Enum_PhoneNumberStyle.USA:
                    {
                        DeleteSelection_USA();
                        break;
                    }

                case ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                    {
                        DeleteSelection_GreatBritain();
                        break;
                    }

                case ExtCore_Enum_PhoneNumberStyle.Text:
                    {
                        if (SelectionLength != 0)
                        {
                            Text = Text.Remove(SelectionStart, SelectionLength);
                            Modified = true;
                        }

                        break;
                    }

                default:
                    {
                        throw new ExtCore_Exception();
                    }
            }
        }
        /// <summary>
        /// Blanks the selected characters inside each part of a Great Britain number and rebuilds
        /// Text from the two parts. end is the inclusive last selected index: start 2 with length 3
        /// gives end 4.
        /// </summary>
        public void DeleteSelection_GreatBritain()
        {
            int q;
            string s, d;
            int pos;
            int len;
            int newlen;
            int start = SelectionStart;
            int end = start + (SelectionLength - 1);

            // Padding to 14 first lets an empty or short Text still be split into its two parts.
            ExtCore_Phone.ExtractParts_GreatBritain(context, Text.PadRight(14), out s, out d);
            // The removal count is len - pos + 1 and the part offset is pos - 1. An overlap
            // reported as pos 2, len 4 removes 3 characters from index 1 of the first part and
            // appends 3 FillChar to restore its length.
            if (ExtCore_Util.GetIntersection(context, 1, 5, start, end, out pos, out len))
            {
                newlen = (len - pos) + 1;
                q = pos - 1;
                s = s.Remove(q, newlen);
                s = ExtCore_String.Append(context, s, FillChar, newlen);
            }

            // The second part uses offset pos - 8 because its characters start at display index 8.
            if (ExtCore_Util.GetIntersection(context, 8, 6, start, end, out pos, out len))
            {
                newlen = (len - pos) + 1;
                q = pos - 8;
                d = d.Remove(q, newlen);
                d = ExtCore_String.Append(context, d, FillChar, newlen);
            }

            // Setting Text moves the caret, so it is placed again after the rebuild.
            Text = ExtCore_Phone.GetFullFromParts_GreatBritain(context, s, d);
            Modified = true;

            // The caret returns to where the selection began, except that index 0 (before the
            // opening character) becomes 1.
            if (start == 0)
            {
                SelectionStart = 1;
            }
            else
            {
                SelectionStart = start;
            }
        }
        /// <summary>
        /// USA counterpart with three parts at display indices 1-3, 6-8 and 10-13. Each overlapped
        /// slice is removed from its part and FillChar is appended, so digits after the slice move
        /// left within their part and the fill lands at the part's end.
        /// </summary>
        public void DeleteSelection_USA()
        {
            int q;
            string a, e, d;
            int pos;
            int len;
            int newlen;
            int start = SelectionStart;
            // end is inclusive: start 2 with length 6 gives end 7, spanning the last two area
            // digits, ") " and the first two middle digits.
            int end = start + (SelectionLength - 1);

            // Padding to 14 gives ExtractParts a full-length mask even when Text is short.
            ExtCore_Phone.ExtractParts(context, Text.PadRight(14), out a, out e, out d);
            if (ExtCore_Util.GetIntersection(context, 1, 3, start, end, out pos, out len))
            {
                newlen = (len - pos) + 1;
                q = pos - 1;
                a = a.Remove(q, newlen);
                a = ExtCore_String.Append(context, a, FillChar, newlen);
            }

            // pos - 6 maps a display index into the middle part, so display index 7 is the part's
            // index 1.
            if (ExtCore_Util.GetIntersection(context, 6, 8, start, end, out pos, out len))
            {
                newlen = (len - pos) + 1;
                q = pos - 6;
                e = e.Remove(q, newlen);
                e = ExtCore_String.Append(context, e, FillChar, newlen);
            }

            // pos - 10 maps into the last part, so display index 13 is its index 3, the final
            // slot.
            if (ExtCore_Util.GetIntersection(context, 10, 13, start, end, out pos, out len))
            {
                newlen = (len - pos) + 1;
                q = pos - 10;
                d = d.Remove(q, newlen);
                d = ExtCore_String.Append(context, d, FillChar, newlen);
            }

            Text = ExtCore_Phone.GetFullFromParts_USA(context, a, e, d);
            Modified = true;

            if (start == 0)
            {
                SelectionStart = 1;
            }
            else
            {
                SelectionStart = start;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // A second Dispose call on an already disposed control does no further work.
            if (IsDisposed)
            {
                return;
            }

            //Unregister event
            if (disposing && (EventHandler_ContentChanged != null))
            {
                // Removing the delegate from itself leaves the property null. Later
                // FireContextChangedDelegate calls then do nothing, and the box no longer holds
                // the subscriber.
                EventHandler_ContentChanged -= EventHandler_ContentChanged;
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs after completed edits. The event args are always null, so handlers can use only the
        /// sender.
        /// </summary>
        public void FireContextChangedDelegate()
        {
            if (EventHandler_ContentChanged != null)
            {
                EventHandler_ContentChanged.Invoke(this, null);
            }
        }
        /// <summary>
        /// Gives the empty content for the current style. The USA mask uses blanks, or underscores
        /// when searching, and both other styles start empty. The length check keeps the USA mask
        /// in step with the fixed indices 1 to 13 that the key, click and delete handlers assume.
        /// </summary>
        public string GetInitialText()
        {
            string tmp = null;
            switch ((ExtCore_Enum_PhoneNumberStyle)PhoneNumberStyle)
            {
                case ExtCore_Enum_PhoneNumberStyle.USA:
                    {
                        if (UsedForSearching)
                        {
                            tmp = "(___) ___-____";
                        }
                        else
                        {
                            tmp = "(   )    -    ";
                        }

                        if (tmp.Length != 14)
                        {
                            throw new ExtCore_Exception("initial text length != 14");
                        }

                        break;
                    }

                // Great Britain starts empty, so its key handler pads Text to 14 before using
                // fixed indices.
                case ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                    {
                        tmp = "";
                        break;
                    }

                case ExtCore_Enum_PhoneNumberStyle.Text:
                    {
                        tmp = "";
                        break;
                    }

                default:
                    {
                        throw new ExtCore_Exception();
                    }
            }
            return (tmp);
        }
        /// <summary>
        /// Great Britain passes the raw Text. USA converts the displayed mask into search text
        /// through GetSearchFromDisplay, and Text style passes Text unchanged.
        /// ExtCore_SqlParse.GetSql then combines the column name with that value.
        /// </summary>
        public override string GetSql(string strColumnName)
        {
            string percentsdigits = null;
            if (PhoneNumberStyle == (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain)
            {
                return (ExtCore_SqlParse.GetSql(context, strColumnName, Text));
            }

            switch ((ExtCore_Enum_PhoneNumberStyle)PhoneNumberStyle)
            {
                case ExtCore_Enum_PhoneNumberStyle.USA:
                    {
                        percentsdigits = ExtCore_Phone.GetSearchFromDisplay(context, Text);
                        break;
                    }

                case ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                    {
                        percentsdigits = ExtCore_Phone.GetSearchFromDisplay_GreatBritain(context, Text);
                        break;
                    }

                case ExtCore_Enum_PhoneNumberStyle.Text:
                    {
                        percentsdigits = Text;
                        break;
                    }

                default:
                    {
                        throw new ExtCore_Exception();
                    }
            }
            return ExtCore_SqlParse.GetSql(context, strColumnName, percentsdigits);
        }
        /// <summary>
        /// Uses the column name held by the descriptor object.
        /// </summary>
        public override string GetSql(ExtCore_DescObj descobj)
        {
            return GetSql(descobj.SqlColName);
        }
        /// <summary>
        /// An empty box and an untouched initial mask both count as no data. Any other text counts
        /// as present, including a mask where only wildcards were typed.
        /// </summary>
        public override bool IsDataPresent()
        {
            if ((Text != "") && (Text != GetInitialText()))
            {
                return (true);
            }

            return (false);
        }
        /// <summary>
        /// Only Great Britain style runs base.OnClick. USA snaps the caret to an editable slot, and
        /// Text style does nothing here.
        /// </summary>
        protected override void OnClick(EventArgs eventargs)
        {
            if (PhoneNumberStyle == (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain)
            {
                base.OnClick(eventargs);
                return;
            }

            switch (PhoneNumberStyle)
            {
                case (int)ExtCore_Enum_PhoneNumberStyle.USA:
                    {
                        OnClick_USA(eventargs);
                        break;
                    }

                case (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                    {
                        OnClick_GreatBritain(eventargs);
                        break;
                    }

                case (int)ExtCore_Enum_PhoneNumberStyle.Text:
                    break;
                default:
                    {
                        throw new ExtCore_Exception();
                    }
            }
        }
        /// <summary>
        /// Applies the same caret index table as OnClick_USA to the current Text.
        /// </summary>
        private void OnClick_GreatBritain(EventArgs eventargs)
        {
            try
            {
                switch (SelectionStart)
                {
                    case 0:
                        {
                            SelectionStart = 1;
                            break;
                        }

                    case 2:
                    case 3:
                    case 4:
                        {
                            if (Text.Substring(1, 3).TrimEnd() == "")
                            {
                                SelectionStart = 1;
                                break;
                            }
                            break;
                        }

                    case 5:
                        {
                            SelectionStart = 6;
                            break;
                        }

                    case 7:
                    case 8:
                    case 9:
                        {
                            if (Text.Substring(6, 3).TrimEnd() == "")
                            {
                                SelectionStart = 6;
                                break;
                            }

                            break;
                        }

                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        {
                            if (ExtCore_String.Substring(context, Text, 10, 4).TrimEnd() == "")
                            {
                                SelectionStart = 10;
                            }

                            break;
                        }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are rethrown only once a shutdown has been requested because the
                // connection could not be restored. Otherwise they go to ProcessException_Core and
                // the click ends normally.
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }

        /// <summary>
        /// Moves a click that lands on a separator, or inside an empty part, to the start of that
        /// part. Example: clicking at index 8 while indices 6-8 are blank moves the caret to 6;
        /// with digits there the caret stays at 8.
        /// </summary>
        private void OnClick_USA(EventArgs eventargs)
        {
            try
            {
                switch (SelectionStart)
                {
                    // Index 0 is before the opening parenthesis, so the caret moves to the first
                    // area-code slot.
                    case 0:
                        {
                            SelectionStart = 1;
                            break;
                        }

                    case 2:
                    case 3:
                    case 4:
                        {
                            // Text.Substring(1, 3) throws if Text is shorter than 4 characters;
                            // the catch below reports that, and the exception does not leave the
                            // click handler.
                            if (Text.Substring(1, 3).TrimEnd() == "")
                            {
                                SelectionStart = 1;
                                break;
                            }
                            break;
                        }

                    // Index 5 is the space after the closing parenthesis, so the caret goes to the
                    // first middle slot. Indices 1, 4, 6 and 10 have no case and keep the clicked
                    // position.
                    case 5:
                        {
                            SelectionStart = 6;
                            break;
                        }

                    case 7:
                    case 8:
                    case 9:
                        {
                            if (Text.Substring(6, 3).TrimEnd() == "")
                            {
                                SelectionStart = 6;
                                break;
                            }

                            break;
                        }

                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        {
                            // The last part is read with ExtCore_String.Substring because cases
                            // 11-14 reach the end of the mask.
                            if (ExtCore_String.Substring(context, Text, 10, 4).TrimEnd() == "")
                            {
                                SelectionStart = 10;
                            }

                            break;
                        }
                }
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }
        /// <summary>
        /// Menu entry for Copy, with the same exception routing as the click handlers.
        /// </summary>
        public void OnContextCopy(object sender, EventArgs eventargs)
        {
            try
            {
                ActionCopy();
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }
        /// <summary>
        /// PerformLockProcessing is switched off while the cut runs and set back in finally, so an
        /// exception inside ActionCut cannot leave it off. It is always restored to true, not to
        /// its earlier value.
        /// </summary>
        public void OnContextCut(object sender, EventArgs eventargs)
        {
            try
            {
                try
                {
                    PerformLockProcessing = false;
                    ActionCut();
                }
                finally
                {
                    PerformLockProcessing = true;
                }
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }
        /// <summary>
        /// Same PerformLockProcessing bracket as OnContextCut, around ActionDelete.
        /// </summary>
        public void OnContextDelete(object sender, EventArgs eventargs)
        {
            try
            {
                try
                {
                    PerformLockProcessing = false;
                    ActionDelete();
                }
                finally
                {
                    PerformLockProcessing = true;
                }
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }
        /// <summary>
        /// Same bracket around ActionPaste.
        /// </summary>
        public void OnContextPaste(object sender, EventArgs eventargs)
        {
            try
            {
                try
                {
                    PerformLockProcessing = false;
                    ActionPaste();
                }
                finally
                {
                    PerformLockProcessing = true;
                }
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }
        /// <summary>
        /// Masked styles select a fixed 14 characters. That is the length the Backspace and Delete
        /// handlers compare against to detect a whole-box selection. Text style selects its actual
        /// length.
        /// </summary>
        public void OnContextSelectAll(object sender, EventArgs eventargs)
        {
            try
            {
                switch ((ExtCore_Enum_PhoneNumberStyle)PhoneNumberStyle)
                {
                    case ExtCore_Enum_PhoneNumberStyle.USA:
                        {
                            SelectionStart = 0;
                            SelectionLength = 14;
                            break;
                        }

                    case ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                        {
                            SelectionStart = 0;
                            SelectionLength = 14;
                            break;
                        }

                    case ExtCore_Enum_PhoneNumberStyle.Text:
                        {
                            SelectionStart = 0;
                            SelectionLength = Text.Length;
                            break;
                        }

                    default:
                        {
                            throw new ExtCore_Exception();
                        }
                }
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }
        /// <summary>
        /// Menu entry for Undo; the ReadOnly test happens inside ActionUndo.
        /// </summary>
        public void OnContextUndo(object sender, EventArgs eventargs)
        {
            try
            {
                ActionUndo();
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }
        /// <summary>
        /// Great Britain style lets the base class handle the key and fires the change handler only
        /// when Text actually differs afterwards. USA keys go to OnKeyPress_USA, and Text style
        /// adds nothing here.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs keypresseventargs)
        {
            if (PhoneNumberStyle == (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain)
            {
                string before = Text;
                base.OnKeyPress(keypresseventargs);

                if (Text != before)
                {
                    FireContextChangedDelegate();
                }

                return;
            }

            switch (PhoneNumberStyle)
            {
                case (int)ExtCore_Enum_PhoneNumberStyle.USA:
                    {
                        OnKeyPress_USA(keypresseventargs);
                        break;
                    }

                case (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                    {
                        OnKeyPress_GreatBritain(keypresseventargs);
                        break;
                    }

                case (int)ExtCore_Enum_PhoneNumberStyle.Text:
                    break;
                default:
                    {
                        throw new ExtCore_Exception();
                    }
            }
        }
        /// <summary>
        /// Great Britain key handler on a 14-character layout: an opening character at 0, a first
        /// part at slots 1-5, separators at 6-7 and a second part at 8-13. Every path sets Handled,
        /// so the base TextBox never inserts the character itself.
        /// </summary>
        protected void OnKeyPress_GreatBritain(KeyPressEventArgs keypresseventargs)
        {
            string text;
            string newtext;
            int pos;
            char key;
            // With overwrite false the else branches run: the typed character replaces the one at
            // the caret and nothing shifts.
            bool overwrite = false; //not functional

            try
            {
                if (ReadOnly)
                {
                    keypresseventargs.Handled = true;
                    return;
                }

                //Determine selection
                pos = SelectionStart;
                // A caret at 0 or on the second separator index 7 moves to the nearest slot on its
                // right.
                if (pos == 0)
                {
                    pos = 1;
                }
                if (pos == 7)
                {
                    pos = 8;
                }

                text = Text;
                // The Great Britain initial text is empty, so padding to 14 lets the fixed-index
                // Substring calls below work.
                if (text.Length < 14)
                {
                    text = text.PadRight(14);
                }

                //BACKSPACE
                key = keypresseventargs.KeyChar;
                if (key == 8)
                {
                    // The whole box is selected, so it is reset to the initial mask instead of
                    // blanking slots.
                    if (SelectionLength == 14)
                    {
                        SetInitial();
                        Modified = true;
                        FireContextChangedDelegate();
                        keypresseventargs.Handled = true;
                        return;
                    }

                    // A partial selection is blanked through DeleteSelection, which keeps the
                    // layout.
                    if (SelectionLength != 0)
                    {
                        DeleteSelection();
                        FireContextChangedDelegate();
                        keypresseventargs.Handled = true;
                        return;
                    }

                    // Backspace blanks the character left of the caret. At slot 1 it blanks slot 1
                    // itself rather than moving onto the opening character.
                    if (pos > 1)
                    {
                        pos--;
                    }

                    //N sign
                    if (pos == 7)
                    {
                        // Backspace from the first second-part slot: caret 8 becomes 7 and then 5,
                        // so the last first-part slot is blanked and the separators stay.
                        pos = 5;
                    }

                    // One FillString replaces the character at pos, so the length stays 14.
                    // Example: caret 3 blanks index 2 and leaves the caret at 2.
                    newtext = text.Substring(0, pos);
                    newtext += FillString;
                    if (pos < 13)
                    {
                        newtext += text.Substring(pos + 1);
                    }

                    Text = newtext;
                    SelectionStart = pos;
                    Modified = true;
                    FireContextChangedDelegate();
                    keypresseventargs.Handled = true;
                    return;
                }
                // if searching, allow %,_,blank
                bool assigned127 = false;
                // When searching, '%', '_' and space are accepted alongside digits through
                // assigned127. Every other non-digit key is swallowed without changing Text.
                if (UsedForSearching)
                {
                    switch (key)
                    {
                        case '%':
                        case '_':
                        case (char)32:
                            {
                                assigned127 = true;
                                break;
                            }
                    }
                }
                if (!assigned127)
                {
                    if ((key < '0') || (key > '9'))
                    {
                        keypresseventargs.Handled = true;
                        return;
                    }
                }


                // Typing over a whole-box selection starts a fresh 14-character mask with the key
                // in slot 1 and the caret at 2.
                if (SelectionLength == text.Length)
                {
                    //Select all entered
                    newtext = "(";
                    newtext += key.ToString();
                    if (UsedForSearching)
                    {
                        newtext += "____) ______";
                    }
                    else
                    {
                        newtext += "    )       ";
                    }
                    Text = newtext;
                    SelectionStart = 2;
                    Modified = true;
                    FireContextChangedDelegate();
                    keypresseventargs.Handled = true;
                    return;
                }

                newtext = "";
                // First part, slots 1-5. Example: caret 2, key '7' gives text[0..1] + "7", then 3
                // characters from index 3 and everything from index 6. Only index 2 changes, and
                // the caret moves to 3.
                if ((pos >= 1) && (pos <= 5))
                {
                    newtext = text.Substring(0, pos);
                    newtext += key.ToString();
                    if (newtext.Length < 6)
                    {
                        int addlen = 6 - newtext.Length;
                        if (overwrite)
                        {
                            newtext += text.Substring(pos, addlen);
                        }
                        else
                        {
                            newtext += text.Substring(pos + 1, addlen);
                        }
                    }

                    newtext += text.Substring(6); //no alteration

                    //no length checks -- assume text 14 length
                    Text = newtext;
                    pos++;
                    // Leaving slot 5 jumps the caret over the separators at 6 and 7 to slot 8.
                    if (pos == 6)
                    {
                        pos += 2;
                    }
                    SelectionStart = pos;
                    Modified = true;
                    FireContextChangedDelegate();
                    keypresseventargs.Handled = true;
                    return;
                }

                // Second part, slots 8-13. At 13 the key completes the 14 characters, no tail is
                // copied, and the caret moves to 14, where further keys fall through and are
                // ignored.
                if ((pos >= 8) && (pos <= 13))
                {
                    newtext = text.Substring(0, pos);
                    newtext += key.ToString();
                    if (newtext.Length < 14)
                    {
                        int addlen = 14 - newtext.Length;
                        if (overwrite)
                        {
                            newtext += text.Substring(pos, addlen);
                        }
                        else
                        {
                            newtext += text.Substring(pos + 1, addlen);
                        }
                    }
                    Text = newtext;
                    pos++;
                    SelectionStart = pos;
                    Modified = true;
                    FireContextChangedDelegate();
                    keypresseventargs.Handled = true;
                    return;
                }
                // A key at any other caret position, such as 6 or 14, is swallowed.
                keypresseventargs.Handled = true;
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                // Key errors go to ProcessException, unlike the click and menu handlers, which use
                // ProcessException_Core.
                ExtCore_Util.ProcessException(context, ex);
            }
        }
        /// <summary>
        /// USA key handler on the mask "(xxx) xxx-xxxx": slots 1-3, 6-8 and 10-13. The parenthesis
        /// at 4, the space at 5 and the hyphen at 9 are kept by moving the caret past them. Every
        /// path sets Handled, so the TextBox never inserts the raw character.
        /// </summary>
        protected void OnKeyPress_USA(KeyPressEventArgs keypresseventargs)
        {
            string text;
            string newtext;
            int pos;
            char key;
            bool overwrite = false;

            try
            {
                if (ReadOnly)
                {
                    keypresseventargs.Handled = true;
                    return;
                }

                //Determine selection
                pos = SelectionStart;
                if (pos == 0)
                {
                    pos = 1;
                }
                // A caret on the space at 5 moves to the first middle slot 6.
                if (pos == 5)
                {
                    pos = 6;
                }

                text = Text;
                // Padding guards the fixed indices when Text is shorter than the mask.
                if (text.Length < 14)
                {
                    text = text.PadRight(14);
                }

                //BACKSPACE
                key = keypresseventargs.KeyChar;
                if (key == 8)
                {
                    if (SelectionLength == 14)
                    {
                        SetInitial();
                        Modified = true;
                        FireContextChangedDelegate();
                        keypresseventargs.Handled = true;
                        return;
                    }

                    if (SelectionLength != 0)
                    {
                        DeleteSelection();
                        FireContextChangedDelegate();
                        keypresseventargs.Handled = true;
                        return;
                    }

                    // Steps left onto the character to blank, never below slot 1.
                    if (pos > 1)
                    {
                        pos--;
                    }

                    //hyphen
                    if (pos == 5)
                    {
                        // Backspace from slot 6: pos 5 becomes 3, so the last area digit is
                        // blanked and ") " stays.
                        pos = 3;
                    }

                    //close paren
                    if (pos == 9)
                    {
                        // Backspace from slot 10: pos 9 becomes 8, blanking the last middle digit
                        // and leaving the hyphen.
                        pos = 8;
                    }

                    // Example: caret 12 blanks index 11 with FillString and leaves the caret at
                    // 11; the length stays 14.
                    newtext = text.Substring(0, pos);
                    newtext += FillString;
                    if (pos < 13)
                    {
                        newtext += text.Substring(pos + 1);
                    }

                    Text = newtext;
                    SelectionStart = pos;
                    Modified = true;
                    FireContextChangedDelegate();
                    keypresseventargs.Handled = true;
                    return;
                }
                // if searching, allow %,_,blank
                bool assigned127 = false;
                if (UsedForSearching)
                {
                    switch (key)
                    {
                        case '%':
                        case '_':
                        case (char)32:
                            {
                                assigned127 = true;
                            }
                            break;
                    }
                }
                if (!assigned127)
                {
                    if ((key < '0') || (key > '9'))
                    {
                        keypresseventargs.Handled = true;
                        return;
                    }
                }

                // With the padded text at length 14, this matches a selection of the whole mask.
                // The new text is "(" + key plus the underscore or blank tail, 14 characters
                // again, with the caret at 2.
                if (SelectionLength == text.Length)
                {
                    //Select all entered
                    newtext = "(";
                    newtext += key.ToString();
                    if (UsedForSearching)
                    {
                        newtext += "__) ___-____";
                    }
                    else
                    {
                        newtext += "  )    -    ";
                    }

                    Text = newtext;
                    SelectionStart = 2;
                    Modified = true;
                    FireContextChangedDelegate();
                    keypresseventargs.Handled = true;
                    return;
                }

                newtext = "";
                // Area code. Example: caret 3, key '4': the prefix plus key already has length 4,
                // so no fill is copied and the text from index 4 follows unchanged.
                if ((pos >= 1) && (pos <= 3))
                {
                    newtext = text.Substring(0, pos);
                    newtext += key.ToString();
                    if (newtext.Length < 4)
                    {
                        int addlen = 4 - newtext.Length;
                        if (overwrite)
                        {
                            newtext += text.Substring(pos, addlen);
                        }
                        else
                        {
                            newtext += text.Substring(pos + 1, addlen);
                        }
                    }

                    newtext += text.Substring(4); //no alteration

                    //no length checks -- assume text 14 length
                    Text = newtext;
                    pos++;
                    // After slot 3 the caret skips ") " and lands on 6.
                    if (pos == 4)
                    {
                        pos += 2;
                    }
                    SelectionStart = pos;
                    Modified = true;
                    FireContextChangedDelegate();
                    keypresseventargs.Handled = true;
                    return;
                }

                // Middle part. The replacement works the same way, with the tail taken from index
                // 9 so the hyphen is kept.
                if ((pos >= 6) && (pos <= 8))
                {
                    newtext = text.Substring(0, pos);
                    newtext += key.ToString();
                    if (newtext.Length < 9)
                    {
                        int addlen = 9 - newtext.Length;
                        if (overwrite)
                        {
                            newtext += text.Substring(pos, addlen);
                        }
                        else
                        {
                            newtext += text.Substring(pos + 1, addlen);
                        }
                    }

                    newtext += text.Substring(9); //no alteration

                    //no length checks -- assume text 14 length
                    Text = newtext;
                    pos++;
                    // After slot 8 the caret skips the hyphen and lands on 10.
                    if (pos == 9)
                    {
                        pos++;
                    }
                    SelectionStart = pos;
                    Modified = true;
                    FireContextChangedDelegate();
                    keypresseventargs.Handled = true;
                    return;
                }

                // Last part. Typing at 13 completes the 14 characters and leaves the caret at 14,
                // where further keys are ignored.
                if ((pos >= 10) && (pos <= 13))
                {
                    newtext = text.Substring(0, pos);
                    newtext += keypresseventargs.KeyChar.ToString();
                    if (newtext.Length < 14)
                    {
                        int addlen = 14 - newtext.Length;
                        if (overwrite)
                        {
                            newtext += text.Substring(pos, addlen);
                        }
                        else
                        {
                            newtext += text.Substring(pos + 1, addlen);
                        }
                    }
                    Text = newtext;
                    pos++;
                    SelectionStart = pos;
                    Modified = true;
                    FireContextChangedDelegate();
                    keypresseventargs.Handled = true;
                    return;
                }
                // A caret at 4, at 9, or at 14 and beyond swallows the key and leaves Text
                // unchanged.
                keypresseventargs.Handled = true;
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException(context, ex);
            }
        }
        /// <summary>
        /// The base mouse-up runs inside the same exception routing as the key handlers.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mouseeventargs)
        {
            try
            {
                base.OnMouseUp(mouseeventargs);
            }
            catch (System.Exception ex)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException(context, ex);
            }
        }
        /// <summary>
        /// Flags and fill are set before SetInitial so the reset mask is built with underscores and
        /// the key handlers accept wildcards. Nothing in this class switches searching back off.
        /// </summary>
        public void PrepareForSearching()
        {
            UsedForSearching = true;
            FillChar = '_';
            FillString = "_";
            SetInitial();
        }
        /// <summary>
        /// Great Britain style hands every command key to the base class. For other styles, handled
        /// keys end at return true, which tells WinForms the key was consumed, so the TextBox's own
        /// copy, paste, cut and caret moves do not also run. Unlisted keys go to the base.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message message, Keys keyData)
        {
            if (PhoneNumberStyle == (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain)
            {
                return base.ProcessCmdKey(ref message, keyData);
            }

            try
            {
                switch (keyData)
                {
                    // Alt+Backspace runs ActionUndo.
                    case Keys.Alt | Keys.Back:
                        {
                            ActionUndo();
                            break;
                        }

                    case Keys.Control | Keys.C:
                        {
                            ActionCopy();
                            break;
                        }

                    // Up behaves like Left, and any selection collapses first.
                    case Keys.Left:
                    case Keys.Up:
                        {
                            if (SelectionLength != 0)
                            {
                                SelectionLength = 0;
                            }

                            switch (PhoneNumberStyle)
                            {
                                case (int)ExtCore_Enum_PhoneNumberStyle.USA:
                                    {
                                        // USA left moves skip separators: from 6 the caret steps
                                        // to 5 and then 3, and from 10 it steps to 9 and then 8.
                                        // It never goes below 1.
                                        if (SelectionStart > 1)
                                        {
                                            SelectionStart--;
                                        }

                                        //area code
                                        if (SelectionStart == 5)
                                        {
                                            SelectionStart = 3;
                                        }

                                        if (SelectionStart == 9)
                                        {
                                            SelectionStart = 8;
                                        }

                                        break;
                                    }

                                case (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                                    {
                                        // Great Britain left: from 8 the caret steps to 7 and then
                                        // 5.
                                        if (SelectionStart > 1)
                                        {
                                            SelectionStart--;
                                        }

                                        //N sign
                                        if (SelectionStart == 7)
                                        {
                                            SelectionStart = 5;
                                        }

                                        break;
                                    }

                                case (int)ExtCore_Enum_PhoneNumberStyle.Text:
                                    {
                                        // Text style moves freely, down to index 0.
                                        if (SelectionStart > 0)
                                        {
                                            SelectionStart--;
                                        }

                                        break;
                                    }

                                default:
                                    {
                                        throw new ExtCore_Exception();
                                    }
                            }

                            break;
                        }

                    case Keys.Right:
                    case Keys.Down:
                        {
                            // Down behaves like Right, and any selection collapses first.
                            if (SelectionLength != 0)
                            {
                                SelectionLength = 0;
                            }

                            switch (PhoneNumberStyle)
                            {
                                case (int)ExtCore_Enum_PhoneNumberStyle.USA:
                                    {
                                        // USA right: from 3 the caret steps to 4 and then 6, and
                                        // from 8 it steps to 9 and then 10.
                                        SelectionStart++;
                                        if (SelectionStart == 4)
                                        {
                                            SelectionStart = 6;
                                        }

                                        if (SelectionStart == 9)
                                        {
                                            SelectionStart = 10;
                                        }

                                        break;
                                    }

                                case (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                                    {
                                        SelectionStart++;
                                        if (SelectionStart == 6)
                                        {
                                            // Great Britain right: from 5 the caret steps to 6 and
                                            // then 8.
                                            SelectionStart = 8;
                                        }

                                        break;
                                    }

                                case (int)ExtCore_Enum_PhoneNumberStyle.Text:
                                    {
                                        SelectionStart++;
                                        break;
                                    }

                                default:
                                    {
                                        throw new ExtCore_Exception();
                                    }
                            }

                            break;
                        }

                    case Keys.Delete:
                        {
                            // In ReadOnly mode, Delete is consumed and does nothing.
                            if (ReadOnly)
                            {
                                return (true);
                            }

                            switch (PhoneNumberStyle)
                            {
                                case (int)ExtCore_Enum_PhoneNumberStyle.USA:
                                    {
                                        return (ProcessCmdKey_Delete_USA());
                                    }

                                case (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain:
                                    {
                                        return (ProcessCmdKey_Delete_GreatBritain());
                                    }

                                case (int)ExtCore_Enum_PhoneNumberStyle.Text:
                                    {
                                        // Text style returns false, so the Delete key goes on to
                                        // normal processing.
                                        return (false);
                                    }

                                default:
                                    {
                                        throw new ExtCore_Exception();
                                    }
                            }
                        }

                    case Keys.Home:
                        {
                            // Home puts the caret on slot 1, not on the opening character.
                            SelectionStart = 1;
                            if (SelectionLength != 0)
                            {
                                SelectionLength = 0;
                            }

                            return (true);
                        }

                    case Keys.End:
                        {
                            // End lands one before MaxLength; with MaxLength 14 the caret goes to
                            // 13, the last slot.
                            SelectionStart = MaxLength - 1;
                            if (SelectionLength != 0)
                            {
                                SelectionLength = 0;
                            }

                            return (true);
                        }

                    // The paste shortcuts run ActionPaste and then return true, so the TextBox
                    // does not paste the raw clipboard as well.
                    case Keys.Shift | Keys.Insert:
                    case Keys.Control | Keys.V:
                        {
                            ActionPaste();
                            break;
                        }

                    // The cut shortcuts run ActionCut and are consumed the same way.
                    case Keys.Shift | Keys.Delete:
                    case Keys.Control | Keys.X:
                        {
                            ActionCut();
                            break;
                        }

                    default:
                        {
                            return (base.ProcessCmdKey(ref message, keyData));
                        }
                }
            }
            catch (System.Exception ex)
            {
                // After a reported exception the method still returns true, so the failing key is
                // consumed.
                if (context.@global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException(context, ex);
            }
            return (true);
        }
        /// <summary>
        /// Delete key for Great Britain style. A whole-box selection resets the box and a partial
        /// selection is blanked. Otherwise the character under the caret is removed from its part
        /// and FillString is appended, so later characters in that part shift left. It always
        /// returns true.
        /// </summary>
        public bool ProcessCmdKey_Delete_GreatBritain()
        {
            if (SelectionLength == 14)
            {
                SetInitial();
                Modified = true;
                FireContextChangedDelegate();
                return (true);
            }

            // A caret on the second separator index 7 moves to slot 8 before deleting.
            if (SelectionStart == 7)
            {
                SelectionStart = 8;
            }

            if (SelectionLength != 0)
            {
                DeleteSelection();
                FireContextChangedDelegate();
                return (true);
            }

            string areacode;
            string phoneno;
            // Setting Text moves the caret, so the original position is saved and restored after
            // each rebuild.
            int tmp_SelectionStart = SelectionStart;

            ExtCore_Phone.ExtractParts_GreatBritain(context, Text, out areacode, out phoneno);
            if ((SelectionStart >= 1) && (SelectionStart <= 5))
            {
                int pos = SelectionStart - 1;
                // Example: first part "12345" and caret 2 give pos 1 and "1345" plus one fill
                // character. The digits 3, 4 and 5 move left, and the part keeps 5 characters.
                areacode = areacode.Remove(pos, 1) + FillString;
                Text = ExtCore_Phone.GetFullFromParts_GreatBritain(context, areacode, phoneno);
                Modified = true;
                FireContextChangedDelegate();
                SelectionStart = tmp_SelectionStart;
            }

            // SelectionStart is back at its saved value here, so at most one of the two branches
            // applies. A caret at 6 or past 13 changes nothing.
            if ((SelectionStart >= 8) && (SelectionStart <= 13))
            {
                int pos = SelectionStart - 8;
                phoneno = phoneno.Remove(pos, 1) + FillString;
                Text = ExtCore_Phone.GetFullFromParts_GreatBritain(context, areacode, phoneno);
                Modified = true;
                FireContextChangedDelegate();
                SelectionStart = tmp_SelectionStart;
            }

            return (true);
        }
        /// <summary>
        /// USA counterpart over three parts at 1-3, 6-8 and 10-13. A caret at 4, at 9 or past 13
        /// removes nothing but still returns true.
        /// </summary>
        public bool ProcessCmdKey_Delete_USA()
        {
            if (SelectionLength == 14)
            {
                SetInitial();
                Modified = true;
                FireContextChangedDelegate();
                return (true);
            }

            // A caret on the space at 5 moves to 6, so Delete removes the first middle digit.
            if (SelectionStart == 5)
            {
                SelectionStart = 6;
            }

            if (SelectionLength != 0)
            {
                DeleteSelection();
                FireContextChangedDelegate();
                return (true);
            }

            string areacode;
            string phoneno;
            string extension;
            int tmp_SelectionStart = SelectionStart;

            ExtCore_Phone.ExtractParts(context, Text, out areacode, out phoneno, out extension);
            if ((SelectionStart >= 1) && (SelectionStart <= 3))
            {
                int pos = SelectionStart - 1;
                areacode = areacode.Remove(pos, 1) + FillString;
                Text = ExtCore_Phone.GetFullFromParts_USA(context, areacode, phoneno, extension);
                Modified = true;
                FireContextChangedDelegate();
                SelectionStart = tmp_SelectionStart;
            }

            if ((SelectionStart >= 6) && (SelectionStart <= 8))
            {
                int pos = SelectionStart - 6;
                phoneno = phoneno.Remove(pos, 1) + FillString;
                Text = ExtCore_Phone.GetFullFromParts_USA(context, areacode, phoneno, extension);
                Modified = true;
                FireContextChangedDelegate();
                SelectionStart = tmp_SelectionStart;
            }

            if ((SelectionStart >= 10) && (SelectionStart <= 13))
            {
                int pos = SelectionStart - 10;
                // Example: last part "7890" and caret 11 give pos 1 and "790" plus fill; the caret
                // stays at 11.
                extension = extension.Remove(pos, 1) + FillString;
                Text = ExtCore_Phone.GetFullFromParts_USA(context, areacode, phoneno, extension);
                Modified = true;
                FireContextChangedDelegate();
                SelectionStart = tmp_SelectionStart;
            }

            return (true);
        }
        /// <summary>
        /// Only one handler may be registered, and a second call throws ExtCore_Exception. Dispose
        /// clears the registered handler.
        /// </summary>
        public void RegisterContentChanged(EventHandler eventhandler)
        {
            if (EventHandler_ContentChanged != null)
            {
                throw new ExtCore_Exception();
            }

            EventHandler_ContentChanged += eventhandler;
        }
        public void SetInitial()
        {
            Text = GetInitialText();
            // Caret 1 is the first slot after the opening parenthesis of the USA mask.
            SelectionStart = 1;
            SelectionLength = 0;
        }
        /// <summary>
        /// "GB" and "FR" select the Great Britain style and "US" the USA style. Any other code,
        /// null included, falls to Text. Text is not rewritten here.
        /// </summary>
        public void SetStyleForNation(string strNationCode)
        {
            switch (strNationCode)
            {
                case "GB":
                case "FR":
                    {
                        PhoneNumberStyle = (int)ExtCore_Enum_PhoneNumberStyle.GreatBritain;
                        break;
                    }

                case "US":
                    {
                        PhoneNumberStyle = (int)ExtCore_Enum_PhoneNumberStyle.USA;
                        break;
                    }

                default:
                    {
                        PhoneNumberStyle = (int)ExtCore_Enum_PhoneNumberStyle.Text;
                        break;
                    }
            }
        }
    }
}
