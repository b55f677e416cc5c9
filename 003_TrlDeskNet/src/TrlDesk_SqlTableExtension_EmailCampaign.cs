/*
 * Gives the email campaign table its search panel, its opening behaviour and its links.
 * OpenExisting refuses to run in a protected environment or when WebView2 failed to start.
 * Otherwise it prepares a mass email writer card and passes the campaign id to LaunchBefore,
 * stopping on a nonzero code. It fetches the editor only for some statuses and shows the card as
 * an MDI child. A link on DateScheduled routes to OnClickReschedule, which requires the clicked id
 * to match the loaded campaign before it opens a modal reschedule dialog.
 */
namespace TrlDeskNet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    #region Sql table EmailCampaign
    public class TrlDesk_SqlTableExtension_EmailCampaign
        : ExtCore_SqlTableExtension
    {
        public new  TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_EmailCampaign(TrlCore_Context context, TrlCore_SqlTable_EmailCampaign sqlemailcampaign)
           : base(context, sqlemailcampaign)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EmailCampaign           sqlemailcampaign
        {
            get
            {
                return ((TrlCore_SqlTable_EmailCampaign)(sqltable));
            }
        }

        public override object GetSearch()
        {
            TrlDesk_Search_EmailCampaign            panelsearch = new TrlDesk_Search_EmailCampaign(context);

            panelsearch.sqlemailcampaign = sqlemailcampaign;

            return panelsearch;
        }
        public void                     OnClickReschedule(int intRow, int intCampaignId)
        {
            // The reschedule dialog receives the table, not the id. If the clicked id does not
            // match the loaded EmailCampaignId, an ExtCore_Exception is raised instead of
            // rescheduling another campaign.
            if (sqlemailcampaign.EmailCampaignId.Data != intCampaignId)
                throw new ExtCore_Exception(null);

            TrlDesk_Compact_Email_Reschedule            compactreschedule = new TrlDesk_Compact_Email_Reschedule(context, null);

            compactreschedule.sqlemailcampaign = sqlemailcampaign;

            compactreschedule.LaunchAsModalDialog();

            compactreschedule.FreeResources();
        }

       

        /// <summary>
        /// Because this is async void, the caller gets control back at the first await and cannot
        /// await the card opening.
        /// </summary>
        public override async void OpenExisting(int intRow, int intId)
        {
            if (context.global.IsRunningInProtectedEnvironment)
            {
                ExtDesk_MessageBox.DisplayError_ProtectedServer();
                return;
            }

            // If WebView2 failed to initialize, a runtime message dialog is shown instead of the
            // writer card.
            if (context.global.WebView2FailedInitialization == true)
            {
                ExtDesk_Compact_WebView2RunTimeMessage panelCompact = new ExtDesk_Compact_WebView2RunTimeMessage(context, null);
                panelCompact.LaunchAsModalDialog();

                return;
            }
            

            TrlDesk_Card_Email_Writer_Mass          cardemailwritermass = new TrlDesk_Card_Email_Writer_Mass(context, (ExtDesk_Form)sqlemailcampaign.formOwner);

            await cardemailwritermass.PrepareAsync();

            int             rc;

            // A nonzero code from LaunchBefore ends the method here and leaves the prepared card
            // unshown.
            rc = cardemailwritermass.LaunchBefore(intId);

            if (rc != 0)
                return;

            cardemailwritermass.SetWindowTitle(null);

            //  Dont paint unless we have been in edit/update

            if (sqlemailcampaign.Status.Selected == true)
            {
                // Sending, Completed and Canceled hit empty branches, and any other status fetches
                // the editor. Nothing is fetched when Status is not Selected.
                if (sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Sending)
                    ;
                else if (sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Completed)
                    ;
                else if (sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Canceled)
                    ;
                else
                {
                  
                    await cardemailwritermass.GetEditorAsync();
                    
                }
            }
            cardemailwritermass.LaunchAsMDIForm();
        }
        public override void RegisterLinks()
        {
            sqlemailcampaign.EmailCampaignId.RegisterLink();
            sqlemailcampaign.CampaignName.RegisterLink();
            // DateScheduled links go to OnClickReschedule, paired with the EmailCampaignId column
            // that the handler checks.
            sqlemailcampaign.DateScheduled.RegisterLink(OnClickReschedule, sqlemailcampaign.EmailCampaignId);
        }


    }
    #endregion
}
