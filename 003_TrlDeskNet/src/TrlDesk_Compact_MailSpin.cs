using System;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Timers;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_MailSpin : TrlDesk_Panel_Form
  {
    #region Properties
    private ExtDesk_Button ctlCancel;
    private ExtDesk_Ctl_SpinProgress ctlSpin;
    public ExtDesk_Form FrmParent;
    private ExtDesk_Label ctlProgressLabel;

    public int CampaignID;
    public string SuccessMessage;
    private bool Sending = false;
    public bool CloseFormOnError = false;
    public int ReturnCode = 0;
    #endregion

    #region Constructor
    public TrlDesk_Compact_MailSpin(TrlCore_Context context, object objOwner)
      : base(context, objOwner)
    {
      WindowId = 51783;
      WindowPreferenceVersion = 1;
    }
    #endregion

    #region Event Routines

    protected void OnActivated(object sender, EventArgs eventargs)
    {
      if (!Sending)
      {
        Sending = true;
        SendMail();
      }
    }
    #endregion

    #region Methods

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      Text = "Campaign Submittal";
      RegisterActivated(OnActivated);

      ctlSpin = layout.CreateSpinProgress();
      ctlSpin.Start();

      ctlProgressLabel = layout.CreateLabel("Submitting e-mail campaign -- please wait...", 215, 60);

      layout.NewLine();
      layout.x += 175;
      layout.y += 10;

      ctlCancel = CreateControlButton(" Close ", OnClickCancel);
    }

    public void SendMail()
    {
      string strInternalCustomerId = "";
      
      strInternalCustomerId = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
      
      bool queueError = true;
      string siteURL = "https://www.campaignhost.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/soap/sendmail.asmx";
      ExtDesk_WebSoapClient_SendMail soapClient = new ExtDesk_WebSoapClient_SendMail(context, siteURL);

      try
      {
        System.Windows.Forms.Application.DoEvents();       
          queueError = soapClient.WebMethod_SendMailMass(strInternalCustomerId, CampaignID);
        if (!queueError)
        {
          ctlCancel.Text = " Close";
          ctlSpin.Stop();
          ctlProgressLabel.Text = SuccessMessage;
          ReturnCode = 0;
        }
        else
        {
          ctlCancel.Text = " Close";
          ctlSpin.Stop();
          if (CloseFormOnError)
          {
            ReturnCode = 1;
            ReturnToParentForm(DialogResult.Cancel);
          }
          else
          {
            ctlProgressLabel.Text = "Sorry we had a problem Queuing your email.";
            ReturnCode = 1;
          }
        }
      }
      catch (Exception exc)
      {
        ReturnCode = 1;
        if (exc.GetMessage().StartsWith("The underlying connection was closed: An unexpected error occurred on a receive."))
        {
          MessageBox.Show("The underlying connection was closed: An unexpected error occurred on a receive.");
        }
        else if (exc.GetMessage().StartsWith("The request failed with HTTP status 503: Service Unavailable."))
          MessageBox.Show("Service Unavailable:" + "\n" + "We could not talk to the mail server at this time." + "\n" + "Please try again later.");
        else
          throw;
      }
      finally
      {
        ctlSpin.Stop();
      }
    }

    public override void VerifyParameters()
    {
    }

    #endregion
  }
}
