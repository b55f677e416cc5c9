using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
namespace TrlDeskNet
{
   public class TrlDesk_DataGridUnit_EmailRecipient:TrlDesk_DataGridUnit
     {
      public                  int DefaultRecipientType;
      public                  int SubjectVoterId;
      public                  int ParticipantVoterId;
      public TrlCore_SqlTable_EmailRecipient sqlemailrecipient;
      
//---Constructor------------------------------------------------------------

public TrlDesk_DataGridUnit_EmailRecipient(TrlCore_Context context):base(context)
          {
           this.AllowEdit         =true;
           this.ShowToolStrip     =true;
           this.ShowIncludeColumn =false;
           this.ShowPivotButton   =false;
           this.ShowSummary       =true;
           this.ShowSummary_Total =true;
           this.AllowExport       =context.global.AllowExport;

           this.PrepareBase();
          }

//---OnBoolChanged----------------------------------------------------------
    
public void OnBoolChanged_SendBcc(int intRow,int intCol,bool flgValue)
          {
           bool flgChanged=false;

           this.sqlemailrecipient.GetDataThruView(intRow);
           if (flgValue)
              {
               this.sqlemailrecipient.SendTo.AssignIfDifferent(false,ref flgChanged);
               this.sqlemailrecipient.SendCc.AssignIfDifferent(false,ref flgChanged);
              }

           if (flgChanged)
              {
               this.sqlemailrecipient.SetData();
               this.PrepareSummaryGrid_Calculate_Column(this.sqlemailrecipient.SendTo);
               this.PrepareSummaryGrid_Calculate_Column(this.sqlemailrecipient.SendCc);

               this.InvalidateCell(this.sqlemailrecipient.SendTo,intRow);
               this.InvalidateCell(this.sqlemailrecipient.SendCc,intRow);
              }
          }
    
//---OnBoolChanged----------------------------------------------------------
    
public void OnBoolChanged_SendCc(int intRow,int intCol,bool flgValue)
          {
           bool flgChanged=false;

           this.sqlemailrecipient.GetDataThruView(intRow);
           if (flgValue)
              {
               this.sqlemailrecipient.SendTo.AssignIfDifferent(false,ref flgChanged);
               this.sqlemailrecipient.SendBcc.AssignIfDifferent(false,ref flgChanged);
              }

           if (flgChanged)
              {
               this.sqlemailrecipient.SetData();

               this.PrepareSummaryGrid_Calculate_Column(this.sqlemailrecipient.SendTo);
               this.PrepareSummaryGrid_Calculate_Column(this.sqlemailrecipient.SendBcc);

               this.InvalidateCell(this.sqlemailrecipient.SendTo,intRow);
               this.InvalidateCell(this.sqlemailrecipient.SendBcc,intRow);
              }
          }
    
//---OnBoolChanged----------------------------------------------------------
    
public void OnBoolChanged_SendTo(int intRow,int intCol,bool flgValue)
          {
           bool flgChanged=false;

           this.sqlemailrecipient.GetDataThruView(intRow);
           if (flgValue)
              {
               this.sqlemailrecipient.SendCc.AssignIfDifferent(false,ref flgChanged);
               this.sqlemailrecipient.SendBcc.AssignIfDifferent(false,ref flgChanged);
              }

           if (flgChanged)
              {
               this.sqlemailrecipient.SetData();
               this.PrepareSummaryGrid_Calculate_Column(this.sqlemailrecipient.SendCc);
               this.PrepareSummaryGrid_Calculate_Column(this.sqlemailrecipient.SendBcc);

               this.InvalidateCell(this.sqlemailrecipient.SendCc ,intRow);
               this.InvalidateCell(this.sqlemailrecipient.SendBcc,intRow);
              }
          }

//---OnClickNew-------------------------------------------------------------

public void             OnClickNew(object sender,EventArgs eventargs)
          {
           TrlDesk_Compact_SelectVoters compactselectvoters=new TrlDesk_Compact_SelectVoters(this.context,this);

           compactselectvoters.sqlemailrecipient=this.sqlemailrecipient;
           compactselectvoters.SubjectVoterId   =this.SubjectVoterId;
           compactselectvoters.ParticipantVoterId=this.ParticipantVoterId;
           
           compactselectvoters.Prepare();
           compactselectvoters.SetStartLocationToCursorPosition();
           compactselectvoters.LaunchAsModalDialog();
           try
              {
               if (compactselectvoters.DialogResult!=DialogResult.OK)
                  return;

               TrlCore_SqlTable_Voter sqlvoter=compactselectvoters.sqlvoter;

               for (int i=0;i<sqlvoter.dtable.Rows.Count;i++)
                  {
                   sqlvoter.GetData(i);
                   if (sqlvoter.RowIncluded==false)
                      continue;

                   this.sqlemailrecipient.FindRow(this.sqlemailrecipient.VoterId,sqlvoter.ContactId.Data);
                   if (this.sqlemailrecipient.drow!=null)
                      continue;

                   if (sqlvoter.EmailAddress.Text=="")
                      continue;

                   this.sqlemailrecipient.SqlInitialize();
                   switch (this.DefaultRecipientType)
                      {
                       case (int)TrlCore_Enum_EmailRecipientType.To : this.sqlemailrecipient.SendTo.Data=true;
                          break;
                       case (int)TrlCore_Enum_EmailRecipientType.Cc : this.sqlemailrecipient.SendCc.Data=true;
                          break;
                       default : throw new ExtCore_Exception();
                      }
                   this.sqlemailrecipient.VoterId.Data                =sqlvoter.ContactId.Data;
                   this.sqlemailrecipient.EmailAddress.Text           =sqlvoter.EmailAddress.Text;
                   this.sqlemailrecipient.sqlvoter.ContactId.Data     =sqlvoter.ContactId.Data;
                   this.sqlemailrecipient.sqlvoter.LastName.Text      =sqlvoter.LastName.Text;        
                   this.sqlemailrecipient.sqlvoter.FirstName.Text     =sqlvoter.FirstName.Text;        
                   this.sqlemailrecipient.sqlvoter.MiddleName.Text    =sqlvoter.MiddleName.Text;        
                   this.sqlemailrecipient.CreateDataRow();
                  }

               this.PrepareSummaryGrid_Refresh();
              }
           finally
              {
               compactselectvoters.FreeResources();
              }
          }

//---Prepare----------------------------------------------------------------

public void Prepare()
          {
           this.Width =600;
           this.Height=280;

           this.SetDataSource(this.sqlemailrecipient);
           
           this.SetCaptionText(this.context.global.VoterTitlePlural);
           this.DeleteAllColumns();
        
           this.CreateCheckBoxColumn(this.sqlemailrecipient.SendTo  ,"To",30);
           this.RegisterBoolChanged(new ExtCore_Delegate_BoolChanged(this.OnBoolChanged_SendTo));

           this.CreateCheckBoxColumn(this.sqlemailrecipient.SendCc  ,"Cc",30);
           this.RegisterBoolChanged(new ExtCore_Delegate_BoolChanged(this.OnBoolChanged_SendCc));

           this.CreateCheckBoxColumn(this.sqlemailrecipient.SendBcc ,"Bcc",30);
           this.RegisterBoolChanged(new ExtCore_Delegate_BoolChanged(this.OnBoolChanged_SendBcc));     
    
           this.CreateTextBoxColumn(this.sqlemailrecipient.VoterId  ,this.context.global.VoterTitle+" ID",50);

           this.CreateTextBoxColumn(this.sqlemailrecipient.sqlvoter.ContactId     ,this.context.global.VoterTitle+" ID"  ,  0);
           this.CreateTextBoxColumn(this.sqlemailrecipient.sqlvoter.LastName      ,"Last Name" ,80);
           this.CreateTextBoxColumn(this.sqlemailrecipient.sqlvoter.FirstName     ,"First Name",80);
           this.CreateTextBoxColumn(this.sqlemailrecipient.sqlvoter.MiddleName    ,"MI"        ,25);      
           this.CreateTextBoxColumn(this.sqlemailrecipient.EmailAddress,"Email Address"     ,200);      

           this.PrepareSummaryGrid();

           this.ReadOnly =false;

           this.PrepareHandlers();
          }

//---PrepareToolStrip-------------------------------------------------------

public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
          {
           if (this.AllowEdit)
              {
               toolstrip.AddSeparator();
               base.toolstripbuttonEdit=toolstrip.AddButton("Edit","Allow Updates." ,ExtDesk_Icon.properties16,this.OnClickEdit);
               base.toolstripbuttonEdit.CheckOnClick=true;
               base.toolstripbuttonEdit.Checked=false;
              }

           toolstrip.AddButton("New","Add additional recipients."  ,ExtDesk_Icon.field_insertb16,this.OnClickNew);
           toolstrip.AddSeparator();
           toolstrip.AddButton("Export","Export contents of list.",ExtDesk_Icon.export16,this.OnClickExport);
           toolstrip.AddButton("Print" ,"Print contents of list.",ExtDesk_Icon.print16,this.OnClickPrint);
          }
     }
}
