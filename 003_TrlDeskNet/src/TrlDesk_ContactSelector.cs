/*
 * Provides a user control that shows one chosen contact's name and mailing address in a read-only
 * text box, with a "Find" link. The link opens a modal voter search, copies the chosen contact's
 * fields into this control's own sqlvoter, raises UpdateOccurred and redraws. The calling order
 * matters: construct the control, set LabelText and LabelWidth, then call Prepare. Prepare creates
 * ctlAttributee, which Refresh writes to once a contact is set.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_ContactSelector : ExtDesk_UserControl
    {
        // we can now declare local items however we need to be careful to declare any
	    // items that the calling program will need to work with.
        public const int ControlDataWidth = 224;

	    public ExtDesk_LinkLabel ctlFindContributor;
	    public ExtDesk_RichTextBox ctlAttributee;
        public TrlCore_SqlTable_Voter sqlvoterOriginal;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_Voter sqlvoterSpouse;

        public ExtCore_Delegate_NoParms UpdateOccurred; // If someone changes the selection, then this function will be called

        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

	    #region DEFAULT

	    public string LabelText = "Contact";
        public int LabelWidth = 100;

	    /// <summary>
	    /// Sets up sqlvoter with an outer join to the mailing address and selects only the columns
	    /// that OnClicked_FindContributor later copies and SetAttributee displays.
	    /// </summary>
	    public TrlDesk_ContactSelector(TrlCore_Context context) :
		    base(context)
	    {
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.JoinOuter_MailingAddress();
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.Street);
            sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.Street2);
            sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.Street3);
            sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.City);
            sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.State);
            sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.ZipCode);
        }

        protected override void Dispose(bool disposing)
	    {
		    // Returning early when already disposed stops a second Dispose call from reaching the
		    // base class again.
		    if (IsDisposed) return;

		    if (disposing)
		    {
		    }

		    base.Dispose(disposing);
	    }

        #region STATE


        public void Disable()
        {
            Enabled = false;
        }

        public void EnableAsReadOnly()
        {
            Enabled = true;
        }

        public void EnableAsUpdatable()
        {
            Enabled = true;
        }

        #endregion STATE

        public void Initialize()
        {
        }
        #endregion

        /// <summary>
        /// Opens the search modally and copies the name and address from the dialog's voter field
        /// by field. If the dialog does not end with OK, the return skips both the copy and the
        /// Refresh, but the finally block still frees the dialog. UpdateOccurred fires before the
        /// repaint.
        /// </summary>
        public void OnClicked_FindContributor(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs args)
        {
            TrlDesk_Compact_FindVoter compactFindVoter = new TrlDesk_Compact_FindVoter(context, this);
            compactFindVoter.LaunchAsModalDialog();
            try
            {
                if (compactFindVoter.DialogResult != System.Windows.Forms.DialogResult.OK)
                    return;

                sqlvoter.ContactId.Data = compactFindVoter.sqlvoter.ContactId.Data;
                sqlvoter.LastName.Text = compactFindVoter.sqlvoter.LastName.Text;
                sqlvoter.FirstName.Text = compactFindVoter.sqlvoter.FirstName.Text;
                sqlvoter.MiddleName.Text = compactFindVoter.sqlvoter.MiddleName.Text;
                sqlvoter.sqladdressMailing.Street.Text = compactFindVoter.sqlvoter.sqladdressMailing.Street.Text;
                sqlvoter.sqladdressMailing.Street2.Text = compactFindVoter.sqlvoter.sqladdressMailing.Street2.Text;
                sqlvoter.sqladdressMailing.Street3.Text = compactFindVoter.sqlvoter.sqladdressMailing.Street3.Text;
                sqlvoter.sqladdressMailing.City.Text = compactFindVoter.sqlvoter.sqladdressMailing.City.Text;
                sqlvoter.sqladdressMailing.State.Text = compactFindVoter.sqlvoter.sqladdressMailing.State.Text;
                sqlvoter.sqladdressMailing.ZipCode.Text = compactFindVoter.sqlvoter.sqladdressMailing.ZipCode.Text;

                if (UpdateOccurred != null) UpdateOccurred();
            }
            finally
            {
                compactFindVoter.FreeResources();
            }
            Refresh();
        }

        /// <summary>
        /// The label column has a colon appended to its text. The 240x50 text box sets the
        /// control's size: its height comes from the layout position after NewLine, and its width
        /// is the box's right edge plus 10. The layout is then moved back to 60 pixels left of the
        /// box and 30 below its top, so the Find link sits under the label rather than taking a new
        /// row.
        /// </summary>
        public void Prepare()
        {
            ExtDesk_Layout layout = new ExtDesk_Layout(context, this);
            layout.OpenColumn(LabelWidth);
            {
                string strText = ExtCore_String.AppendColonIfNecessary(context, LabelText);
                layout.CreateLabel(strText, false);
            }

            ctlAttributee = layout.CreateRichTextBox(240, 50, true);
            ctlAttributee.ReadOnly = true;
            layout.NewLine();

            Height = layout.y;
            Width = ctlAttributee.Right + 10;

            layout.x = ctlAttributee.Left - 60;
            layout.y = ctlAttributee.Top + 30;
            ctlFindContributor = layout.CreateLinkLabel("Find", OnClicked_FindContributor);

            layout.CloseColumn();
            Refresh();
        }

        /// <summary>
        /// A ContactId of 0 means no contact has been chosen, and the text box is left as it is.
        /// </summary>
        public override void Refresh()
        {
            if (sqlvoter.ContactId.Data == 0)
            {
            }
            else
            {
                SetAttributee(sqlvoter);
            }

            base.Refresh();
        }

	    /// <summary>
	    /// Builds three lines joined by CRLF: the full name, then the street on one line, then
	    /// city, state and zip.
	    /// </summary>
	    public void SetAttributee(TrlCore_SqlTable_Voter sqlvoter)
        {
            ctlAttributee.Text = 
                sqlvoter.GetFullNameIfSelected() + "\r\n" + 
                sqlvoter.sqladdressMailing.GetStreet_AsSingleLine() + "\r\n" +
                sqlvoter.sqladdressMailing.GetCityStateZip();
	    }
  }
}
