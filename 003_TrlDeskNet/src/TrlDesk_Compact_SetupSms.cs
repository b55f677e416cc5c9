using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   /// <summary>
   /// Panel that sets up texting for the committee on its card: the keyword is checked and a
   /// store is created with CRMText (TrlCore_CrmText), then the keyword is stored as the
   /// committee's SMS keyword row. The committee card must be saved before this panel opens.
   /// </summary>
   public class TrlDesk_Compact_SetupSms : TrlDesk_Panel_Process
   {
      public ExtDesk_TextBox ctlKeyword;
      public ExtDesk_TextBox ctlPhone;

      //-----------------------------------------------------------------------
      public TrlDesk_Card_Committee CardCommittee;
      //-----------------------------------------------------------------------
      public TrlDesk_Compact_SetupSms(TrlCore_Context context, Control controlOwner) :
                                          base(context, controlOwner)
      {
         WindowId = (int)TrlCore_Enum_CompactWin.SetupSms;
         WindowPreferenceVersion = 1;
      }
      //-----------------------------------------------------------------------
      public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
      {
         ExtCore_SqlConn sqlconn = null;
         ExtCore_XmlElement xmlroot;
         string strKeyword = ctlKeyword.Text.Trim();
         TrlCore_SqlTable_Committee sqlcommittee = CardCommittee.sqlcommittee;

         if (strKeyword == "")
         {
            ExtDesk_Util.DisplayError("Please provide a text keyword.");
            return DialogResult.Abort;
         }
         if (ctlPhone.Text.Trim() == "")
         {
            ExtDesk_Util.DisplayError("Please provide the phone number for the text store.");
            return DialogResult.Abort;
         }

         TrlCore_CrmText crmtext = new TrlCore_CrmText(context);
         crmtext.sqlmasterLicense = context.global.GetMasterRecordFromLicense();

         // The keyword must be free before the store is created under it.
         xmlroot = crmtext.IsKeywordAvailable(strKeyword);
         if (xmlroot.GetAttributeString("status") != "200")
         {
            ExtDesk_Util.DisplayError("The keyword \"" + strKeyword + "\" is not available - " + xmlroot.GetAttributeString("message"));
            return DialogResult.Abort;
         }

         xmlroot = crmtext.CreateStore(sqlcommittee.CommitteeName.Text, strKeyword, ctlPhone.Text.Trim());
         if (xmlroot.GetAttributeString("status") != "200")
         {
            ExtDesk_Util.DisplayError("Unable to create the text store - status = \"" + xmlroot.GetAttributeString("status") + "\", message = \"" + xmlroot.GetAttributeString("message") + "\"");
            return DialogResult.Abort;
         }

         // Keyword row and committee link in one transaction.
         TrlCore_SqlTable_SmsKeyword sqlsmskeyword = new TrlCore_SqlTable_SmsKeyword(context);
         TrlCore_SqlTable_Committee sqlcommitteeUpdate = new TrlCore_SqlTable_Committee(context);
         sqlsmskeyword.SelectAll();
         sqlcommitteeUpdate.SelectColumn(sqlcommitteeUpdate.CommitteeId);
         sqlcommitteeUpdate.SelectColumn(sqlcommitteeUpdate.SmsKeywordId);

         sqlsmskeyword.BeginAuditTran(ref sqlconn, sqlcommittee.TableId, sqlcommittee.CommitteeId.Data, "Setup Texting");
         sqlsmskeyword.SqlInitialize();
         sqlsmskeyword.CommitteeId.Data = sqlcommittee.CommitteeId.Data;
         sqlsmskeyword.Keyword.Text = strKeyword;
         sqlsmskeyword.PrimaryKeyword.Data = true;
         sqlsmskeyword.SqlInsert(sqlconn);

         sqlcommitteeUpdate.SqlRead(sqlconn, sqlcommittee.CommitteeId.Data);
         sqlcommitteeUpdate.SmsKeywordId.Data = sqlsmskeyword.SmsKeywordId.Data;
         sqlcommitteeUpdate.SqlUpdate(sqlconn, sqlcommittee.CommitteeId.Data);
         sqlsmskeyword.CommitAuditTran(ref sqlconn);

         // The card shows the saved keyword without a reload.
         sqlcommittee.SmsKeywordId.Data = sqlsmskeyword.SmsKeywordId.Data;
         sqlcommittee.sqlsmskeyword.SmsKeywordId.Data = sqlsmskeyword.SmsKeywordId.Data;
         sqlcommittee.sqlsmskeyword.Keyword.Text = strKeyword;
         if (CardCommittee.ctlSmsKeyword != null)
            CardCommittee.ctlSmsKeyword.Text = strKeyword;

         ExtCore_Util.DisplayResult(context, this, "Texting has been set up with the keyword \"" + strKeyword + "\".");

         return DialogResult.OK;
      }
      //-----------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         Text = "Setup Texting";

         layout.OpenSection();
         layout.OpenColumn();
         layout.intLabelWidth = 120;
         ctlKeyword = layout.CreateTextBox("Text Keyword", 200, 50, true);
         ctlKeyword.Text = CardCommittee.sqlcommittee.sqlsmskeyword.Keyword.Text;
         ctlPhone = layout.CreateTextBox("Store Phone", 200, 20, true);
         layout.CloseColumn();
         layout.CloseSection();
      }
   }
}
