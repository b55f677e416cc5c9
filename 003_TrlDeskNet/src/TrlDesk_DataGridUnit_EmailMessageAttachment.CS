using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
namespace TrlDeskNet
{
   public class TrlDesk_DataGridUnit_EmailMessageAttachment:TrlDesk_DataGridUnit
     {
      public  TrlCore_SqlTable_EmailMessageAttachment sqlemailmessageattachment;

//---Constructor--------------------------------------------------------

public TrlDesk_DataGridUnit_EmailMessageAttachment(TrlCore_Context context):base(context)
          {
           this.ShowToolStrip=true;
           this.ShowNewButton=true;

           this.ShowPivotButton=false;

           this.MultiSelect=true;
           this.PrepareBase();
          }

//--------------------------------------------------------------------------
// Add an attachment chosen from a file on disk
//--------------------------------------------------------------------------

public override void ActionNew()
          {
           OpenFileDialog openfiledialog=new OpenFileDialog();
           openfiledialog.InitialDirectory=ExtCore_User.GetRegistry(this.context,(int)ExtCore_Enum_Key.Directory_Attachment,"");
           if (openfiledialog.InitialDirectory=="")
              {
               openfiledialog.InitialDirectory=System.IO.Directory.GetCurrentDirectory();
               ExtCore_User.SetRegistry(this.context,(int)ExtCore_Enum_Key.Directory_Attachment,openfiledialog.InitialDirectory);
              }
           openfiledialog.Filter="pdf files (*.pdf)|*.pdf|All files (*.*)|*.*";
           openfiledialog.FilterIndex=2;
           openfiledialog.RestoreDirectory=true;

           if (openfiledialog.ShowDialog()!=DialogResult.OK)
              return;

           System.IO.FileInfo fileinfo=new System.IO.FileInfo(openfiledialog.FileName);
           this.sqlemailmessageattachment.Include.Data=true;
           this.sqlemailmessageattachment.FileName.Text=openfiledialog.FileName; 
           this.sqlemailmessageattachment.sqlemailattachment.AttachmentName.Text=fileinfo.Name; 
           this.sqlemailmessageattachment.sqlemailattachment.AttachmentSize.Data=(int) fileinfo.Length; 
           this.sqlemailmessageattachment.sqlemailattachment.AttachmentDate.Data=fileinfo.LastWriteTime; 

           this.sqlemailmessageattachment.CreateDataRow();

           string strPath=System.IO.Path.GetDirectoryName(openfiledialog.FileName);
           if (strPath!=openfiledialog.InitialDirectory)
               ExtCore_User.SetRegistry(this.context,(int)ExtCore_Enum_Key.Directory_Attachment,strPath);                 
          }

//---Prepare----------------------------------------------------------------

public void Prepare()
          {
           this.PrepareTable();
           this.SetDataSource(this.sqlemailmessageattachment);
           this.datatable=this.sqlemailmessageattachment.dtable;
           this.DeleteAllColumns();

           this.CreateIncludeColumn();
           this.CreateTextBoxColumn(this.sqlemailmessageattachment.sqlemailattachment.AttachmentName ,"Attachment",250);
           this.CreateTextBoxColumn_DateTime(this.sqlemailmessageattachment.sqlemailattachment.AttachmentDate ,"Date");
           this.CreateTextBoxColumn_Format0(this.sqlemailmessageattachment.sqlemailattachment.AttachmentSize ,"Size",60);
           
           this.ReadOnly=false;
           this.SyncRow=true;
           this.PrepareHandlers();
           this.SetCaptionText("Attachments");
          }

//---PrepareTable-----------------------------------------------------------

public void PrepareTable()
       {
        if (this.sqlemailmessageattachment!=null) 
           throw new ExtCore_Exception("redundant Prepare Table request");

        this.sqlemailmessageattachment=new TrlCore_SqlTable_EmailMessageAttachment(this.context);

        this.sqlemailmessageattachment.Join_EmailAttachment();

        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.Include);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.EmailMessageAttachmentId);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.MessageId);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.EmailAttachmentId);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.FileName);

        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.sqlemailattachment.EmailAttachmentId);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.sqlemailattachment.AttachmentName);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.sqlemailattachment.AttachmentDate);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.sqlemailattachment.AttachmentSize);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.sqlemailattachment.Content);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.sqlemailattachment.DateCreated);
        this.sqlemailmessageattachment.SelectColumn(this.sqlemailmessageattachment.sqlemailattachment.Name);

        this.sqlemailmessageattachment.CreateDataTable();
        this.sqlemailmessageattachment.SetOwner(this.panelformOwner);
       }
     }
}
