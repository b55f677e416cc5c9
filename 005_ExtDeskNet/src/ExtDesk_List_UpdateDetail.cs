/*
 * Lists update detail rows, each one a changed column with its old and new value, alongside the
 * header, transaction and session they belong to, in a searchable grid. The constructor builds the
 * detail table, joins its search tables, and then takes the header, transaction and session tables
 * from that chain. PrepareData hands the detail table and its search object to the base list.
 * SetSqlSelect fetches columns from all four tables, and SetHeading lays them out from session
 * down to detail. The Session Key link opens a session card bound to the joined session table.
 */
using ExtCore;
using System;

namespace ExtDeskNet {
  public class ExtDesk_List_UpdateDetail:ExtDesk_Panel_List{
    /// <summary>
    /// Root table of the query. The other three table fields are reached through it rather than
    /// built separately.
    /// </summary>
    private ExtCore.ExtCore_SqlTable_UpdateDetail sqlupdatedetail{get;set;}
    private ExtCore.ExtCore_SqlTable_UpdateHeader sqlupdateheader     ;
    private ExtCore.ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction;
    private ExtCore.ExtCore_SqlTable_UserSession sqlsession       ;

    public ExtDesk_List_UpdateDetail(ExtCore_Context context):base(context){
      this.sqlupdatedetail=new ExtCore_SqlTable_UpdateDetail(context);
      EnableMenuFile=true;

      this.sqlupdatedetail.JoinSearchTables();

      this.TreeNodeImage        =ExtDesk_Icon.pricelist16;
      this.LaunchTitle          ="Update Detail List";
      this.LaunchProgressMessage="Preparing update detail list...";   
      // Order matters here: each assignment reads the field set just before it, taking header from
      // detail, transaction from header and session from transaction.
      this.sqlupdateheader      =sqlupdatedetail.sqlupdateheader     ;
      this.sqlupdatetransaction =sqlupdateheader.sqlupdatetransaction;
      this.sqlsession           =sqlupdatetransaction.sqlSession     ;
    }

    public override void ActionOpenNew(){
    }
    /// <summary>
    /// The card is given this panel's joined session table as its sqltable before RecordID is set
    /// and the card is launched.
    /// </summary>
    public void ActionOpenSession(long longId) {
      ExtDesk_Card_Session card=new ExtDesk_Card_Session(this.context,this);
      card.sqltable=this.sqlsession;
      card.RecordID=(int)longId;
      card.LaunchAsMDIForm(null);
    }
    /// <summary>
    /// Sender must be an ExtDesk_Form or the cast throws. That form becomes the panel's creator and
    /// supplies its context.
    /// </summary>
    public static void Launch(object sender,EventArgs eventargs){
      ExtDesk_Form parent=(ExtDesk_Form)sender;

      ExtDesk_List_UpdateDetail panel=new ExtDesk_List_UpdateDetail(parent.context);
      panel.formCreator=parent;
      panel.LaunchAsMDIForm(true,null);
    }
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout){
      base.SetWindowTitle("Update Detail List");
    }
    public override void PrepareData(){
      this.sqlupdatedetail.ShowProgressBarDuringLoad=true;

      // Rows load only once a search is run. The New button is hidden because ActionOpenNew does
      // nothing.
      this.LoadDataGridAtStartup=false;
      this.ShowIncludeColumn    =true;
      this.ShowNewButton        =false;

      // GetSearch's result is cast to the update detail search and attached to the table so that
      // searches filter it.
      this.sqlupdatedetail.search=(ExtDesk_Search_UpdateDetail)this.sqlupdatedetail.GetSearch();

      // Setting sqltable points the base list's select, heading and grid loading at the detail
      // table.
      this.sqltable=this.sqlupdatedetail;
    }
    /// <summary>
    /// Only print preview, print and close are added; no internal menu items.
    /// </summary>
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,ExtDesk_ToolStripMenuItem menufileinternalsi){
      menufile.Add("Print Preview...",OnClickPrintPreview);
      menufile.Add("Print...",OnClickPrint);
      menufile.CreateDivider();
      menufile.Add("Close",base.OnClickClose);
    }
    public override void SetHeading(){
      this.DeleteAllColumns();

      this.CreateIncludeColumn();

      // The link column reads the session table's key, so a click opens that session through
      // ActionOpenSession.
      this.CreateLinkColumn(this.sqlsession.SessionKey,"Session Key",60);
      this.DataGridUnit.RegisterOpenExisting(new ExtCore_Delegate_OpenExisting_Long(this.ActionOpenSession));

      // Session type is shown as text by passing its integer through the TranslateSessionType
      // delegate rather than through a join.
      this.CreateTextBoxColumn_TranslateInteger(                 this.sqlsession.SessionType            ,"Session Type"               ,100,new ExtCore_Delegate_TranslateInteger(ExtCore_SqlTable_UserSession.TranslateSessionType));
      this.CreateTextBoxColumn_DateTime(        this.sqlsession.LoginTime              ,"Login Time");
      this.CreateTextBoxColumn_DateTime(        this.sqlsession.LogoffTime             ,"Logoff Time");
      this.CreateTextBoxColumn(                 this.sqlsession.sqluser.LogonUserId    ,"User ID"                    , 80);
      this.CreateTextBoxColumn(                 this.sqlsession.sqluser.UserName       ,"Name"                       ,200);
      this.CreateTextBoxColumn(                 this.sqlsession.ApplVersion            ,"Appl Version"               ,100);

      // Transaction columns follow the session block, then header columns, then detail columns, so
      // each row reads from the widest context down to the single changed column.
      this.CreateTextBoxColumn(                 this.sqlupdatetransaction.UpdateTransactionKey          ,""                    , 60);
      this.CreateTextBoxColumn(                 this.sqlupdatetransaction.SessionKey           ,"Session Key"                , 5);
      this.CreateTextBoxColumn(                 this.sqlupdatetransaction.Description                  ,"Transaction Description"    , 60);
      this.CreateTextBoxColumn(                 this.sqlupdatetransaction.ReferenceType                ,"Reference Type"             , 60);
      this.CreateTextBoxColumn(                 this.sqlupdatetransaction.ReferenceKey                 ,"Reference Key"              , 60);
      this.CreateTextBoxColumn(                 this.sqlupdatetransaction.RollbackTransactionKey       ,"Rollbadck Transacton Key"   , 60);
      this.CreateTextBoxColumn(                 this.sqlupdatetransaction.Status                       ,"Status"                     , 60);
      this.CreateTextBoxColumn(                 this.sqlupdatetransaction.UpdateText                   ,"Update Text"                , 60);
      this.CreateTextBoxColumn_DateTime(        this.sqlupdatetransaction.UpdateTime                   ,"Update Time");

      this.CreateTextBoxColumn(                 this.sqlupdateheader.UpdateHeaderKey                   ,"Update Header Key"          ,5);
      this.CreateTextBoxColumn(                 this.sqlupdateheader.UpdateTransactionKey              ,"Update Transaction Key"     ,5);
      this.CreateTextBoxColumn(                 this.sqlupdateheader.Operation                         ,"Operation"                  ,60);
      this.CreateTextBoxColumn(                 this.sqlupdateheader.RowKey                            ,"Row Key"                    ,60);
      this.CreateTextBoxColumn(                 this.sqlupdateheader.SqlTableName                      ,"Table Name"                 ,60);

      // Detail columns come last. UpdateHeaderKey appears in both the header and detail blocks,
      // each taken from its own table.
      this.CreateTextBoxColumn(                 this.sqlupdatedetail.UpdateDetailKey               ,"Update Detail Key"               ,5);
      this.CreateTextBoxColumn(                 this.sqlupdatedetail.UpdateHeaderKey               ,"Update Header Key"               ,5);
      this.CreateTextBoxColumn(                 this.sqlupdatedetail.ColumnName                    ,"Column Name"                    ,60);
      this.CreateTextBoxColumn(                 this.sqlupdatedetail.NewValue                      ,"New Value"                      ,60);
      this.CreateTextBoxColumn(                 this.sqlupdatedetail.OldValue                      ,"Old Value"                      ,60);
 }
    public override void SetSqlSelect(){
      SelectClear();
      // Each table's block here matches the fields SetHeading displays, so every grid column has
      // data. This class defines no SetSqlOrder override.
      SelectColumn(this.sqlupdatedetail.Include);
      SelectColumn(this.sqlupdatedetail.UpdateDetailKey);
      SelectColumn(this.sqlupdatedetail.UpdateHeaderKey);
      SelectColumn(this.sqlupdatedetail.ColumnName);
      SelectColumn(this.sqlupdatedetail.NewValue);
      SelectColumn(this.sqlupdatedetail.OldValue);

      SelectColumn(this.sqlupdateheader.UpdateHeaderKey);
      SelectColumn(this.sqlupdateheader.UpdateTransactionKey);
      SelectColumn(this.sqlupdateheader.Operation);
      SelectColumn(this.sqlupdateheader.RowKey);
      SelectColumn(this.sqlupdateheader.SqlTableName);

      SelectColumn(this.sqlupdatetransaction.UpdateTransactionKey);
      SelectColumn(this.sqlupdatetransaction.SessionKey);
      SelectColumn(this.sqlupdatetransaction.Description);
      SelectColumn(this.sqlupdatetransaction.ReferenceKey);
      SelectColumn(this.sqlupdatetransaction.ReferenceType);
      SelectColumn(this.sqlupdatetransaction.RollbackTransactionKey);
      SelectColumn(this.sqlupdatetransaction.Status);
      SelectColumn(this.sqlupdatetransaction.UpdateText);
      SelectColumn(this.sqlupdatetransaction.UpdateTime);

      // Session fields come through the transaction's session table, and LogonUserId and UserName
      // come through that session's user table.
      SelectColumn(this.sqlsession.SessionKey);
      SelectColumn(this.sqlsession.LoginTime);
      SelectColumn(this.sqlsession.LogoffTime);
      SelectColumn(this.sqlsession.ApplVersion);
      SelectColumn(this.sqlsession.SessionType);
      SelectColumn(this.sqlsession.sqluser.LogonUserId);
      SelectColumn(this.sqlsession.sqluser.UserName);
    }
  }
}
