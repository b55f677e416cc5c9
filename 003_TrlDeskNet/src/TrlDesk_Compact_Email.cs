/*
 * Shows a compose-mail dialog: a grid of contacts from sqlemailselection with Send and CC check
 * boxes, a subject box and a rich-text body. On confirmation, ActionProcess checks that the
 * subject and body are filled in. It then gathers the checked addresses into comma-separated To
 * and CC lists, plus name lists for log notes. From these it builds a mailto URI, opens it with
 * the system handler and raises EmailSent. sqlemailselection must already be loaded before
 * PrepareControls, which binds the grid to it and logs its row count.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{                 
    public class TrlDesk_Compact_Email : TrlDesk_Panel_Process
    {
        public ExtDesk_DataGridUnit ctlRelations;
        /// <summary>
        /// Raised after the mail client is launched, with the To and CC name lists and the
        /// unescaped subject and body.
        /// </summary>
        public ExtCore_Delegate_EmailSent   EmailSent;
        public ExtDesk_RichTextPanel ctlBody;
        public ExtDesk_TextBox ctlSubject;
        public  TrlCore_SqlTable_EmailSelection sqlemailselection;
        public TrlDesk_Compact_Email(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51653;
            WindowPreferenceVersion = 1;
        }
        // -------------------------------------------------------------------------------
        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            int      i;
            String   s                 = "";
            String   copytext          = "";
            String   body;
            ExtCore_ArrayList multistringarraysend  = new ExtCore_ArrayList(context);
            ExtCore_ArrayList multistringarraycopy  = new ExtCore_ArrayList(context);
            // The subject is checked before the body; either one empty shows a message and returns
            // Abort without reading the grid.
            if (ctlSubject.Text == "")
            {
                ExtCore_Util.DisplayResult(context, "Please enter a subject.");
                return DialogResult.Abort;
            }
            else if (ctlBody.Text == "")
            {
                ExtCore_Util.DisplayResult(context, "Please enter message content.");
                return DialogResult.Abort;
            }
            else
            {
                // Send and Copy are tested independently for each row, so a row's address lands in
                // whichever lists have their flag set.
                for (i = 0; i < sqlemailselection.dtable.Rows.Count; i++)
                {
                    sqlemailselection.GetData(i);
                    if (sqlemailselection.Send.Data == true)
                    {
                        // The comma is added only before the second and later addresses, so rows
                        // "a" and "b" give "a,b".
                        if (s.Length               != 0) s               =         s + ",";
                        s                 =         s + sqlemailselection.EmailAddress.Text;
                        multistringarraysend.Add(sqlemailselection.GetNameForLogNote());
                    }
                    if (sqlemailselection.Copy.Data == true)
                    {
                        if (copytext.Length        != 0) copytext      =       copytext + ",";
                        copytext          =       copytext + sqlemailselection.EmailAddress.Text;
                        multistringarraycopy.Add(sqlemailselection.GetNameForLogNote());
                    }
                }
                // Having only CC recipients is not enough; at least one Send row is required.
                if (s.Length == 0)
                {
                    ExtDesk_Util.DisplayError("Please specify at least one email address to which this message is to be sent.");
                    return DialogResult.Abort;
                }
                else
                {
                    string s_file ="mailto:" + s + "?";
                    String t_subject;
                    t_subject = ctlSubject.Text;
                    // "%" is escaped first so that the "%" in the later escapes is not escaped
                    // again; "50% & more" becomes "50%25 %26 more". Spaces and other characters
                    // are left as they are.
                    t_subject = t_subject.Replace("%", "%25");
                    t_subject = t_subject.Replace("&", "%26");
                    t_subject = t_subject.Replace("\"", "%22");
                    s_file = s_file + "subject=" + t_subject;                    
                    if (copytext.Length != 0) s_file = s_file + "&cc=" + copytext;
                    // A fixed bcc address is appended to every message.
                    s_file = s_file + "&bcc=archive@mailbox.example";
                    body = ctlBody.Text;
                    body = body.Replace("%", "%25");
                    body = body.Replace("&", "%26");
                    body = body.Replace("\"", "%22");
                    // Only "\n" is encoded, so any "\r" in the text stays as it is.
                    body = body.Replace("\n", "%0A");
                    // 6 is the length of "&body=". With a 150-character URI and a 1900-character
                    // body, 2056 exceeds 2000, so the body is left out of the URI and put on the
                    // clipboard for the user to paste.
                    if (s_file.Length + body.Length + 6 <= 2000) s_file = s_file + "&body=" + body;
                    // automitically launches email with Body.Text dumped into it  (if limit in body is not exceeded)
                    else
                    {
                        ctlBody.richtextbox.OnClickCopy(null, null);      // dumps body into clipboard
                        // Pauses half a second after the clipboard copy before the mail client is
                        // launched.
                        Thread.Sleep(500);                      // waits for dump to take place
                    }
                    Process.Start(s_file);
                    // Raised as soon as the client has been started; it does not wait for the user
                    // to actually send the message.
                    if (EmailSent != null) EmailSent(multistringarraysend, multistringarraycopy, ctlSubject.Text, ctlBody.Text);
                        return DialogResult.OK;
                }
            }
        }
        /// <summary>
        /// Checking CC on a row clears that row's Send flag, and the row is written back only if
        /// the flag really changed; intCol is not used.
        /// </summary>
        public void OnBoolChanged_Copy(Int32 intRow, Int32 intCol, Boolean flgValue)
        {
            Boolean IsChanged = false;
            sqlemailselection.GetDataThruView(intRow);
            if (flgValue) sqlemailselection.Send.AssignIfDifferent(false, ref IsChanged);
            if (IsChanged) sqlemailselection.SetData();
        }
        /// <summary>
        /// Counterpart of OnBoolChanged_Copy: checking Send clears the row's CC flag.
        /// </summary>
        public void OnBoolChanged_Send(Int32 intRow, Int32 intCol, Boolean flgValue)
        {
            Boolean IsChanged = false;
            sqlemailselection.GetDataThruView(intRow);
            if (flgValue) sqlemailselection.Copy.AssignIfDifferent(false, ref IsChanged);
            if (IsChanged) sqlemailselection.SetData();
        }
        // -------------------------------------------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ExtDesk_DataGridViewCheckBoxColumn ctlCheckSend;
            ExtDesk_DataGridViewCheckBoxColumn ctlCheckCopy;
            this.Text  = "Send E-Mail";
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - line count = " + sqlemailselection.dtable.Rows.Count);
            // Grid, subject and body are stacked in one column 60 in from the left.
            layout.OpenColumn(60);
            ctlRelations = layout.CreateDataGridUnit(600, 140);
            layout.NewLine();
            layout.y += 2;
             ctlSubject = layout.CreateTextBox("Subject:", 535, 255);
             layout.y += 2;
             ctlBody = layout.CreateRichTextPanel(600, 250, true, false);
             layout.CloseColumn();
            // The grid is prepared, then bound to the selection table, then given its columns, and
            // only then are its handlers prepared.
            ctlRelations.PrepareBase();
            ctlRelations.SetDataSource(sqlemailselection);
            ctlCheckSend =       ctlRelations.CreateCheckBoxColumn(sqlemailselection.Send, "Send", 50, true);
            // Only the Send and CC columns are made editable so the user can tick them.
            ctlCheckSend.ReadOnly = false;
            ctlRelations.RegisterBoolChanged(this.OnBoolChanged_Send);
            ctlCheckCopy =       ctlRelations.CreateCheckBoxColumn(sqlemailselection.Copy, "CC", 50, true);
            ctlCheckCopy.ReadOnly = false;
            ctlRelations.RegisterBoolChanged(this.OnBoolChanged_Copy);
            ctlRelations.CreateTextBoxColumn(sqlemailselection.LastName, "Last Name", 80);
            ctlRelations.CreateTextBoxColumn(sqlemailselection.FirstName, "First Name", 80);
            ctlRelations.CreateTextBoxColumn(sqlemailselection.MiddleName, "Middle Name", 25);
            ctlRelations.CreateTextBoxColumn(sqlemailselection.Role, "He/she is...", 120);
            ctlRelations.CreateTextBoxColumn(sqlemailselection.EmailAddress, "E-mail Address", 150);
            ctlRelations.SetCaptionText ("Select E-Mail Addresses");
            ctlRelations.PrepareHandlers ();
            // Makes the subject box the control the panel selects.
            Control_Select = ctlSubject;
        }
        public override void VerifyParameters()
        {
        }
    }
}
