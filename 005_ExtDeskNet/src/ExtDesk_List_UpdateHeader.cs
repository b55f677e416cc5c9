/*
 * Lists update header rows, one per changed table row with its operation and row key, joined to
 * the transaction and session that made them. The rows appear in a grid ordered by the
 * transaction's update time. The constructor creates the header table, joins its search tables,
 * and takes the transaction table from it and the session table from that. PrepareData hands the
 * header table and its search to the base list. SetSqlSelect and SetHeading cover the same fields
 * from all three tables, and SetSqlOrder sets the sort. Clicking the Session Key link opens that
 * session in a card.
 */
using ExtCore;
using System;

namespace ExtDeskNet {
  public class ExtDesk_List_UpdateHeader:ExtDesk_Panel_List{
    /// <summary>
    /// Root of the query. sqlupdatetransaction and sqlsession are taken from its joins, not built
    /// separately.
    /// </summary>
    private ExtCore.ExtCore_SqlTable_UpdateHeader     sqlupdateheader     {get;set;}
    private ExtCore.ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction;
    private ExtCore.ExtCore_SqlTable_UserSession       sqlsession            ;

    public ExtDesk_List_UpdateHeader(ExtCore_Context context):base(context){
      this.sqlupdateheader=new ExtCore_SqlTable_UpdateHeader(context);
      EnableMenuFile=true;

      this.sqlupdateheader.JoinSearchTables();

      this.TreeNodeImage        =ExtDesk_Icon.pricelist16;
      this.LaunchTitle          ="Update Header List";
      this.LaunchProgressMessage="Preparing update header list...";   
      // The transaction must be read before the session, because the session table is taken from
      // it.
      this.sqlupdatetransaction =sqlupdateheader.sqlupdatetransaction;
      this.sqlsession           =sqlupdatetransaction.sqlSession     ;
    }

    public override void ActionOpenNew(){
    }
    /// <summary>
    /// The card receives this panel's joined session table as sqltable, then the key cast to int as
    /// its RecordID.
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

      ExtDesk_List_UpdateHeader panel=new ExtDesk_List_UpdateHeader(parent.context);
      panel.formCreator=parent;
      panel.LaunchAsMDIForm(true,null);
    }
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout){
      base.SetWindowTitle("Update Header List");
    }
    public override void PrepareData(){
      this.sqlupdateheader.ShowProgressBarDuringLoad=true;

      // The grid is not filled on open; rows appear only after a search. The New button is hidden,
      // which matches the empty ActionOpenNew.
      this.LoadDataGridAtStartup=false;
      this.ShowIncludeColumn    =true;
      this.ShowNewButton        =false;

      // GetSearch's result is cast to the update header search and attached so that searches
      // filter the header table.
      this.sqlupdateheader.search=(ExtDesk_Search_UpdateHeader)this.sqlupdateheader.GetSearch();

      this.sqltable=this.sqlupdateheader;
    }
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,ExtDesk_ToolStripMenuItem menufileinternalsi){
      // This overload gives each item a tooltip text and an icon. No internal menu items are
      // added.
      menufile.Add("Print Preview...","Preview data before printing"        ,ExtDesk_Icon.print_preview16        ,OnClickPrintPreview);
      menufile.Add("Print...",        "Print data in list"                  ,ExtDesk_Icon.print16                ,OnClickPrint);
      menufile.CreateDivider();
      menufile.Add("Close",           "Close this window"                   ,ExtDesk_Icon.close_window_16        ,base.OnClickClose);
    }
    public override void SetHeading(){
      this.DeleteAllColumns();

      this.CreateIncludeColumn();

      // A link click passes the row's session key to ActionOpenSession.
      this.CreateLinkColumn(this.sqlsession.SessionKey,"Session Key",60);
      this.DataGridUnit.RegisterOpenExisting(new ExtCore_Delegate_OpenExisting_Long(this.ActionOpenSession));

      // The integer session type is shown as text through the TranslateSessionType delegate.
      this.CreateTextBoxColumn_TranslateInteger(                 this.sqlsession.SessionType            ,"Session Type"               ,100,new ExtCore_Delegate_TranslateInteger(ExtCore_SqlTable_UserSession.TranslateSessionType));
      this.CreateTextBoxColumn_DateTime(        this.sqlsession.LoginTime              ,"Login Time");
      this.CreateTextBoxColumn_DateTime(        this.sqlsession.LogoffTime             ,"Logoff Time");
      this.CreateTextBoxColumn(                 this.sqlsession.sqluser.LogonUserId    ,"User ID"                    , 80);
      this.CreateTextBoxColumn(                 this.sqlsession.sqluser.UserName       ,"Name"                       ,200);
      this.CreateTextBoxColumn(                 this.sqlsession.ApplVersion            ,"Appl Version"               ,100);

      // The transaction block comes before the header block, so the header's UpdateTransactionKey
      // can be read against the transaction's own key.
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
    }
    public override void SetSqlOrder(){
      // The order is set on the header table but keyed on the joined transaction's UpdateTime, so
      // headers appear in the time order of their transactions.
      this.sqlupdateheader.SetOrder(this.sqlupdatetransaction.UpdateTime);
    }
    public override void SetSqlSelect(){
      SelectClear();
      // Include backs the include checkbox column. The remaining fields mirror the SetHeading
      // columns so that each column has data.
      SelectColumn(this.sqlupdateheader.Include);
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

      // Session and user fields arrive through the transaction's session join.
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
