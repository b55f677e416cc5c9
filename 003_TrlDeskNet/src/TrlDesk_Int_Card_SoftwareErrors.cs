/*
 * Shows one logged application error with its reporting user, product and environment, plus
 * editable resolution fields. The constructor joins the error table to its organization and that
 * organization's voter, so the card can show the customer's first name and open the customer card.
 * Resolution notes are prefilled by replacing coded identifiers in the error description with
 * names looked up through the XPE tables. This runs after binding, but only when the notes are
 * empty. Applying stamps the update time before the standard save.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;

namespace TrlDeskNet {
  public class TrlDesk_Int_Card_SoftwareErrors : TrlDesk_Panel_Card {
    private ExtDesk_ComboBox ctlAssignedTo;
    private ExtDesk_LinkLabel ctlLinkLabel;
    private ExtDesk_RichTextPanel ctlSoftError;
    private ExtDesk_RichTextPanel ctlSoftErrorNotes;
    private TrlCore_SqlTable_ApplError sqlapplerror;
    private TrlCore_SqlTable_Organization sqlorganization;

    public TrlDesk_Int_Card_SoftwareErrors(TrlCore_Context context, object objOwner)
      : base(context, objOwner) {
      sqlapplerror = new TrlCore_SqlTable_ApplError(context);
      this.WindowId = 52146;
      this.WindowPreferenceVersion = 1;
      this.IncludeTabControl = false;
      // Join_Voter is called on the organization join so the voter columns are reachable as
      // sqlorganization.sqlvoter. The three SelectColumn calls add org id, contact id and first
      // name beside the error table's own columns.
      sqlorganization = sqlapplerror.Join_Organization();
      sqlorganization.Join_Voter();
      sqlapplerror.SelectAll();
      sqlapplerror.SelectColumn(sqlorganization.OrgId);
      sqlapplerror.SelectColumn(sqlorganization.sqlvoter.ContactId);
      sqlapplerror.SelectColumn(sqlorganization.sqlvoter.FirstName);
      this.sqltable = sqlapplerror;
      this.TreeNodeImage = ExtDesk_Icon.download_binary16;
    }

    public override void ActionApply() {
      // Setting Modified alongside Data marks the timestamp as changed, so StandardApply includes
      // it in the save.
      sqlapplerror.DateTimeUpdated.Data = DateTime.Now;
      sqlapplerror.DateTimeUpdated.Modified = true;
      this.StandardApply();
    }

    /// <summary>
    /// Runs in two passes. The first reads the read-only description and writes the notes panel.
    /// The second reads that result back from the notes, so text produced by the first pass is also
    /// scanned for CL/TB codes. SetModified after each pass flags the notes for saving even though
    /// the text was set in code.
    /// </summary>
    public void OnClickGetTranslated(object sender, EventArgs evArgs) {
      Regex regex;
      MatchEvaluator evaluator = new MatchEvaluator(OnClickGetTranslated_Match);
      string sPattern1 = "_(DA|FU|SM|TY)[0-9]{6}";
      regex = new Regex(sPattern1, RegexOptions.Compiled);
      this.ctlSoftErrorNotes.Text = regex.Replace(this.ctlSoftError.Text, evaluator);
      ctlSoftErrorNotes.SetModified();
      sPattern1 = "(CL|TB)[0-9]{6}";
      regex = new Regex(sPattern1, RegexOptions.Compiled);
      this.ctlSoftErrorNotes.Text = regex.Replace(this.ctlSoftErrorNotes.Text, evaluator);
      ctlSoftErrorNotes.SetModified();
    }

    /// <summary>
    /// Each match is a prefix plus six digits, and the digits are parsed as an integer id and
    /// looked up by kind. Example: "_FU001234" gives Substring(3, 6) = "001234", then 1234, then
    /// GetMethodName(context, 1234). "CL000042" uses Substring(2, 6) and GetSymbolName for 42.
    /// </summary>
    public string OnClickGetTranslated_Match(Match match) {
      Group group = match.Groups[0];
      string sMatch = group.Value;
      string sResult;
      int intResult;
      if (sMatch.StartsWith("CL")) {
        intResult = int.Parse(sMatch.Substring(2, 6));
        sResult = TrlCore_SqlTable_XPE_Symbol.GetSymbolName(context, intResult);
      } else if (sMatch.StartsWith("_DA")) {
        intResult = int.Parse(sMatch.Substring(3, 6));
        sResult = TrlCore_SqlTable_XPE_Property.GetPropertyName(context, intResult);
      } else if (sMatch.StartsWith("_FU")) {
        intResult = int.Parse(sMatch.Substring(3, 6));
        sResult = TrlCore_SqlTable_XPE_Method.GetMethodName(context, intResult);
      } else if (sMatch.StartsWith("_SM")) {
        intResult = int.Parse(sMatch.Substring(3, 6));
        sResult = TrlCore_SqlTable_XPE_Symbol.GetSymbolName(context, intResult);
      } else if (sMatch.StartsWith("TB")) {
        intResult = int.Parse(sMatch.Substring(2, 6));
        sResult = TrlCore_SqlTable_XPE_Symbol.GetSymbolName(context, intResult);
      } else if (sMatch.StartsWith("_TY")) {
        intResult = int.Parse(sMatch.Substring(3, 6));
        sResult = TrlCore_SqlTable_XPE_Class.GetClassName(context, intResult);
      } else
        sResult = sMatch;
      return sResult;
    }

    public void OnClickOpenCustomer(object sender,
        LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) {
      TrlDesk_Card_Voter deskVoter = new TrlDesk_Card_Voter(context, this);
      // The contact id comes from the joined voter row loaded with this error, not from
      // ErrorCustomerId.
      deskVoter.RecordID = this.sqlorganization.sqlvoter.ContactId.Data;
      deskVoter.LaunchAsMDIForm(true, null);
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
      layout.OpenSection();
      layout.OpenColumn();
      ExtDesk_GroupBox groupLeft = layout.OpenGroup("Exception Message Information");
      // These labels are built as plain text from the record's values at layout time; they are not
      // bound fields.
      layout.CreateLabel("Date Created: " + sqlapplerror.DateTimeCreated.Data,
          290);
      layout.NewLine();
      layout.CreateLabel("User Name : " + sqlapplerror.ErrorUserName.Text, 290);
      layout.NewLine();
      layout.CreateLabel("User Phone: " + sqlapplerror.ErrorUserPhone.Text, 290);
      layout.NewLine();
      layout.CreateLabel("Appication: " + sqlapplerror.ErrorProductName.Text +
          " Ver: " + sqlapplerror.ErrorProductVersion.Text, 290);
      layout.NewLine();
      layout.CreateLabel("OS: " + sqlapplerror.ErrorUserOS.Text, 290);
      layout.NewLine();
      layout.CreateLabel(sqlapplerror.ErrorProductExecutePath.Text, 290, 40);
      layout.NewLine();
      layout.y += 10;
      layout.CloseGroup();
      layout.CloseColumn();

      layout.OpenColumn();
      ExtDesk_GroupBox groupRight = layout.OpenGroup("Resolution Notes - Information");
      layout.CreateLabel("Date Updated: " + sqlapplerror.DateTimeUpdated.Data,
          290);
      layout.NewLine();
      layout.CreateLabel("Customer ", layout.intLabelWidth);
      // The customer link is only created when the error has a nonzero customer id. Otherwise the
      // "Customer" caption stands alone and ctlLinkLabel stays unset.
      if (sqlapplerror.ErrorCustomerId.Data != 0)
        ctlLinkLabel = layout.CreateLinkLabel(sqlorganization.sqlvoter.FirstName.Text, 240,
            OnClickOpenCustomer);
      layout.NewLine();
      layout.CreateTextBox("Subject", 240, sqlapplerror.ErrorSubject, true);
      ctlAssignedTo = layout.CreateComboBox("Assigned To", 120, 255,
          sqlapplerror.AssignedTo);
      ctlAssignedTo.Add("Avery", 3);
      ctlAssignedTo.Add("Blake", 5);
      ctlAssignedTo.Add("Casey", 48883);
      ctlAssignedTo.Add("Devon", 50107);
      ctlAssignedTo.Add("Ellis", 2);
      ctlAssignedTo.Add("Finley", 43955);
      layout.CreateCheckBox("Resolved", 100, sqlapplerror.ErrorResolved);
      layout.CloseGroup();
      layout.CloseColumn();
      layout.CloseSection();
      // Equalizes the two group boxes' heights so the side-by-side columns line up.
      layout.SyncHeights(groupLeft, groupRight);

      layout.OpenSection();
      // The description panel is read-only; the notes panel below holds the editable translated
      // copy.
      ctlSoftError = layout.CreateRichTextPanel(800, 240,
          sqlapplerror.ErrorDescription);
      ctlSoftError.SetReadOnly(true);
      ctlSoftError.richtextbox.SaveAsInitialFileName = "TBZERROR.TXT";
      ctlSoftError.richtextbox.RegistryKey_Directory = 9127;
      ctlSoftError.AnchorAllButBottom();
      layout.NewLine();
      layout.NewLine();
      ctlSoftErrorNotes = layout.CreateRichTextPanel(800, 240,
          sqlapplerror.ErrorResolvedText);
      ctlSoftErrorNotes.richtextbox.RegistryKey_Directory = 9127;
      ctlSoftErrorNotes.AnchorAllSides();
      layout.CloseSection();
      if (sqlapplerror.ErrorResolved.Data)
        this.Text = "Resolved Problem";
      else
        this.Text = "Resolution open";
    }
    protected override void PrepareControlsAfterBind() {
      // Runs after binding so ctlSoftError holds the stored description. Only empty notes are
      // filled, so existing notes are not overwritten on open.
      if (ctlSoftErrorNotes.Text == "")
        OnClickGetTranslated(null, null);
    }
  }
}
