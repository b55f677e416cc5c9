/*
 * Dialog panel that collects a new voter's name, phones and e-mail, then inserts the voter and a
 * link row tying it to the organization in OrgId. Both inserts run inside one audit transaction
 * opened on the voter table. The link is written after the voter row so it can take the voter's
 * ContactId.
 */
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {
	public class TrlDesk_Int_Compact_Voter : TrlDesk_Panel_Process {
		public ExtDesk_CheckBox ctlEmailFlag;
		public ExtDesk_PhoneBox ctlPhone;
		public ExtDesk_TextBox ctlEmail;
		/// <summary>
		/// Organization the new voter is linked to. The caller must set it before processing, since
		/// it is copied unchanged into the link row and defaults to 0.
		/// </summary>
		public int OrgId;
    /// <summary>
    /// Public accessor returning the base context as TrlCore_Context, which is how context.global
    /// is reached here.
    /// </summary>
    public new TrlCore_Context context {
      get { return base.context; }
    }
    public TrlCore_SqlTable_OrgVoter sqlorgvoter;
    public TrlCore_SqlTable_Voter sqlvoter;
    public TrlDesk_Int_Compact_Voter(TrlCore_Context context,
        Control controlOwner) : base(context, controlOwner) {
      sqlorgvoter = new TrlCore_SqlTable_OrgVoter(context, true);
      sqlvoter = new TrlCore_SqlTable_Voter(context, true);
      this.WindowId = 51969;
      this.WindowPreferenceVersion = 1;
    }

    public override System.Windows.Forms.DialogResult ActionProcess(object sender,
        System.EventArgs evArgs) {
      ExtCore_SqlConn sqlconn = null;
      // BindUpdate moves the entered values into the bound voter fields before the insert.
      BindUpdate();
      sqlvoter.BeginAuditTran(ref sqlconn, 0, 0, "Create New " + 
        context.global.VoterTitle);
      sqlvoter.SqlInsert(sqlconn);

      sqlorgvoter.OrgId.Data = OrgId;
      // ContactId is read after the voter insert, so the link row uses the id that insert leaves
      // on sqlvoter.
      sqlorgvoter.VoterId.Data = sqlvoter.ContactId.Data;
      sqlorgvoter.SqlInsert(sqlconn);
      // There is no catch here: an exception from either insert skips the commit and propagates to
      // the caller.
      sqlvoter.CommitAuditTran(ref sqlconn);
      return DialogResult.OK;
    }

    protected override void PrepareControls(ExtDesk_Panel panel,
        ExtDesk_Layout layout) {
      this.Text = "Create New " + context.global.VoterTitle;
      layout.OpenColumn();
      layout.y += 10;
      ExtDesk_GroupBox groupbox;
      ExtDesk_TextBox textbox;
      groupbox = layout.OpenGroupPanel("Name", ExtDesk_Icon.contact24a, 430, 150);
      layout.y += 5;
      layout.CreateTextBox("Title", 80, sqlvoter.Title, true);
      textbox = layout.CreateTextBox("First Name", 240, sqlvoter.FirstName, true);
      textbox.PrepareFirstCharUpper();
      textbox = layout.CreateTextBox("Middle Name", 240, sqlvoter.MiddleName, true);
      textbox.PrepareFirstCharUpper();
      textbox = layout.CreateTextBox("Last Name", 240, sqlvoter.LastName, true);
      textbox.PrepareFirstCharUpper();
      layout.CreateTextBox("Suffix", 80, sqlvoter.Suffix, true);
      layout.CloseGroupPanel();
      groupbox.HeaderOnly = true;
      groupbox = layout.OpenGroupPanel("Phone", ExtDesk_Icon.telephone_24, 430, 125);
      layout.y += 5;
      ctlPhone = layout.CreatePhoneBox("Home Phone", 240, sqlvoter.PhoneHome);
      layout.CreatePhoneBox("Cell Phone", 240, sqlvoter.PhoneCell);
      layout.CreatePhoneBox("Work Phone", 240, sqlvoter.PhoneBus);
      layout.CreatePhoneBox("Work Extension", 240, sqlvoter.PhoneBusExt);
      layout.CloseGroupPanel();
      groupbox.HeaderOnly = true;
      groupbox = layout.OpenGroupPanel("E-Mail", ExtDesk_Icon.mail_find24, 430, 80);
      layout.y += 5;
      ctlEmail = layout.CreateTextBox("E-Mail Address", 240, sqlvoter.EmailAddress,
          true);
      ctlEmailFlag = layout.CreateCheckBox("Subscribe", 100, sqlvoter.EmailListFlag);
      layout.CloseGroupPanel();
      groupbox.HeaderOnly = true;
      layout.CloseColumn();
    }

	  public override void VerifyParameters() { }
  }
}
