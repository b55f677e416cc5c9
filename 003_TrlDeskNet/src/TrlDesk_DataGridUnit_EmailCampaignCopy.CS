using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
namespace TrlDeskNet
{
   public class TrlDesk_DataGridUnit_EmailCampaignCopy:TrlDesk_DataGridUnit
     {
      public TrlDesk_Card_Email_Writer_Mass Cardemailwritermass;
      public TrlDesk_Compact_EmailCampaignCopy Compactemailcampaigncopy;
      public TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
      public TrlCore_SqlTable_EmailCampaignCopy sqlemailcampaigncopy;
              
//---Constructor------------------------------------------------------------

public TrlDesk_DataGridUnit_EmailCampaignCopy(TrlCore_Context context):base(context)

          {
           this.ShowCaption = false;
           this.ShowSummary = true;

           this.PrepareBase();
          }

//---OnClickDisplay---------------------------------------------------------
public async void OnClickDisplay(int intRow,int intId)
          {
           this.sqlemailcampaigncopy.GetDataThruView(intRow);

           ExtDesk_WebBrowserPanel webbrowserpanel = new ExtDesk_WebBrowserPanel(this.context);

           webbrowserpanel.Size   = new System.Drawing.Size(800,600);

           await webbrowserpanel.PrepareAsync();
           
           ExtDesk_Form form = webbrowserpanel.GetForm();
            
           form.MinimizeBox    = false; 
           form.MaximizeBox    = true;
           form.FormBorderStyle= FormBorderStyle.Sizable;
           form.Owner          = this.formContainer;
           form.ShowInTaskbar  = false;
           form.Show();

           TrlCore_SqlTable_EmailCampaignCopy sqlemailcampaigncopyHtml = 
              new   TrlCore_SqlTable_EmailCampaignCopy(this.context);
                    sqlemailcampaigncopyHtml.SelectColumn(sqlemailcampaigncopyHtml.BodyHtml);
                    sqlemailcampaigncopyHtml.SqlRead(null,this.sqlemailcampaigncopy.EmailCampaignCopyId.Data);

           webbrowserpanel.ctlBrowser.NavigateToString(sqlemailcampaigncopyHtml.BodyHtml.Text);                    
          }  

//---OnClickOpen------------------------------------------------------------
public void OnClickOpen(int intRow,int intId)
          {
           this.sqlemailcampaigncopy.GetDataThruView(intRow);

           TrlDesk_Card_EmailCampaignCopy card=new TrlDesk_Card_EmailCampaignCopy(this.context,this.panelformOwner);

           card.RecordID=this.sqlemailcampaigncopy.EmailCampaignCopyId.Data;
           card.RegisterRecordDeleted(new ExtCore_Delegate_RecordDeleted(this.OnRecordDeleted));
           card.RegisterRecordUpdated(new ExtCore_Delegate_RecordUpdated(this.OnRecordUpdated));
           card.LaunchAsModalDialog();
           card.FreeResources();
          }

//-------------------------------------------------------------------------
// Restore an e-mailcampaigncopy
//-------------------------------------------------------------------------

public async void OnClickRestore(int intRow,int intId)
          {
           this.sqlemailcampaigncopy.GetDataThruView(intRow);

           string      strMessage;
           DialogResult dialogresult;

           strMessage ="The current contents of email campaign "+
                       @""""+this.sqlemailcampaign.CampaignName.Text+@""""+
                       " will be discarded and replaced with the copy that was saved "+
                       ExtCore_DateTime.ToStringOnAt_CultureSensitive
                          (this.context,this.sqlemailcampaigncopy.TimeCreated.Data)+
                       ".  Do you wish to proceed?";
           dialogresult=ExtDesk_MessageBox.VerifyIntent(this,strMessage);
           if (dialogresult!=DialogResult.OK) 
              return;

           await this.Cardemailwritermass.RestoreCopy(this.sqlemailcampaigncopy.EmailCampaignCopyId.Data);
           this.Compactemailcampaigncopy.ReturnToParentForm(DialogResult.OK);       
          }

//---OnRecordDeleted-------------------------------------------------------

public void OnRecordDeleted(ExtCore_SqlConn sqlconn,ExtCore_SqlTable sqltable,ExtCore_SqlTable sqltableAddedParm)
          {
           if (sqltable==this.sqlemailcampaigncopy) 
              throw new ExtCore_Exception();

           TrlCore_SqlTable_EmailCampaignCopy sqlemailcampaigncopyDelete=(TrlCore_SqlTable_EmailCampaignCopy) sqltable;
           this.sqlemailcampaigncopy.FindRow(sqlemailcampaigncopyDelete.EmailCampaignCopyId.Data); 
           if (this.sqlemailcampaigncopy.drow==null)
              throw new ExtCore_Exception();

           this.sqlemailcampaigncopy.RemoveCurrentDataRow();
           this.PrepareSummaryGrid_Refresh();
          }

//---OnRecordUpdated------------------------------------------------------- 

public void OnRecordUpdated(ExtCore_SqlConn sqlconn,ExtCore_SqlTable sqltable,ExtCore_SqlTable sqltableAddedParm)
          {
           if (sqltable==this.sqlemailcampaigncopy) 
              throw new ExtCore_Exception();

               TrlCore_SqlTable_EmailCampaignCopy sqlemailcampaigncopyUpdate=(TrlCore_SqlTable_EmailCampaignCopy) sqltable;

           this.sqlemailcampaigncopy.CopySelected(sqlemailcampaigncopyUpdate,true,false);
           this.sqlemailcampaigncopy.SetData();
          }
 
//---PrepareGrid------------------------------------------------------------
public void PrepareGrid()
          {
           this.SetDataSource(this.sqlemailcampaigncopy);
           this.datatable=this.sqlemailcampaigncopy.dtable;
           this.DeleteAllColumns();

           this.CaptionText="Campaign Copies ("+this.sqlemailcampaigncopy.dtable.Rows.Count.ToString()+")";

           this.CreateLinkColumn(this.sqlemailcampaigncopy.DisplayCommand  ,"Display",60,new ExtCore_Delegate_OpenExisting(this.OnClickDisplay),this.sqlemailcampaigncopy.EmailCampaignCopyId);

           if (this.Cardemailwritermass.EditorActive)
              this.CreateLinkColumn(this.sqlemailcampaigncopy.RestoreCommand  ,"Restore",60,new ExtCore_Delegate_OpenExisting(this.OnClickRestore),this.sqlemailcampaigncopy.EmailCampaignCopyId);

           this.CreateLinkColumn(this.sqlemailcampaigncopy.EmailCampaignCopyId  ,"ID",50  ,new ExtCore_Delegate_OpenExisting(this.OnClickOpen),this.sqlemailcampaigncopy.EmailCampaignCopyId);

           this.CreateTextBoxColumn_DateTime_HHMM(this.sqlemailcampaigncopy.TimeCreated      ,"Date/Time Saved");

           this.CreateTextBoxColumn_Format0(this.sqlemailcampaigncopy.BodyHtmlLength          ,"HTML Size",60);

           this.ActivateSummary_Total();

           this.CreateTextBoxColumn_Format0(this.sqlemailcampaigncopy.BodyTextLength          ,"Text Size",1);

           this.ActivateSummary_Total();
    
           this.CreateTextBoxColumn(this.sqlemailcampaigncopy.sqlvoter.LastFirstMiddleName  ,"Created By",120);

           this.CreateTextBoxColumn(this.sqlemailcampaigncopy.sqlemailoperation.Description ,"Operation",140);
                      
           this.CreateLinkColumn(this.sqlemailcampaigncopy.Note  ,"Note",140  ,new ExtCore_Delegate_OpenExisting(this.OnClickOpen),this.sqlemailcampaigncopy.EmailCampaignCopyId);

           this.ReadOnly=true;
           this.SyncRow=true;

           this.PrepareSummaryGrid();
           this.PrepareHandlers();
          }

//---PrepareTable-----------------------------------------------------------

public void PrepareTable()
       {
        if (this.sqlemailcampaigncopy!=null) 
           throw new ExtCore_Exception("redundant Prepare Table request");

        this.sqlemailcampaigncopy=new TrlCore_SqlTable_EmailCampaignCopy(this.context);

        this.sqlemailcampaigncopy.Join_EmailOperation();
        this.sqlemailcampaigncopy.Join_Voter();

        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.EmailCampaignCopyId);
        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.DisplayCommand);
        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.RestoreCommand);

        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.TimeCreated);
        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.Note);
        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.BodyHtmlLength);
        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.BodyTextLength);
        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.sqlemailoperation.Description);

        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.sqlvoter.ContactId);
        this.sqlemailcampaigncopy.SelectColumn(this.sqlemailcampaigncopy.sqlvoter.LastFirstMiddleName);

        this.sqlemailcampaigncopy.CreateDataTable();
        this.sqlemailcampaigncopy.SetOwner(this.panelformOwner);
       }
     }
}
