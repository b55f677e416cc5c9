/*
 * Lists user session rows in a searchable grid with joined application, user and session-type
 * descriptions, and lets a developer delete sessions in bulk. The base list panel drives the
 * lifecycle. PrepareData hands the session table, its three outer joins and its search object to
 * the base list through sqltable. SetSqlSelect chooses the fetched columns and SetHeading builds
 * matching grid columns. Clicking a session key opens a session card through ActionOpenSession.
 * OnClickDelete walks the loaded view row by row, deletes each qualifying session in its own
 * transaction on one bulk connection, and then reports how many rows were deleted or skipped.
 */
using ExtCore;
using System;

namespace ExtDeskNet {
  public class ExtDesk_List_Session:ExtDesk_Panel_List{
    /// <summary>
    /// Created from the session table template on the global context, so the concrete class can be
    /// any type that casts to ExtCore_SqlTable_UserSession. Every select, column and delete in this
    /// panel goes through this one instance.
    /// </summary>
    public ExtCore.ExtCore_SqlTable_UserSession sqlusersession {get;set;}
    public ExtDesk_Search_Session Searchsession;

    public ExtDesk_List_Session(ExtCore_Context context):base(context){
      // The cast throws InvalidCastException if the template yields some other table type.
      sqlusersession=(ExtCore_SqlTable_UserSession)context.global.SessionTableClassTemplate.CreateNewInstance();

      this.ShowSummary_All =true;
      this.ShowIncludeColumn=true;
      EnableMenuFile       =true;
      EnableMenuFileInternal=true;

      TreeNodeImage        =ExtDesk_Icon.file_server16;
      LaunchTitle          ="Session List";
      LaunchProgressMessage="Preparing session list...";
    }

    public override void ActionOpenNew(){
    }
    /// <summary>
    /// Registered in SetHeading as the open handler for the Session Key link column. The long key
    /// is cast to int for the card's RecordID.
    /// </summary>
    public void ActionOpenSession(long longId) {
      ExtDesk_Card_Session card=new ExtDesk_Card_Session(this.context,this);
      card.RecordID=(int)longId;
      card.LaunchAsMDIForm(null);
    }
    /// <summary>
    /// Event handler for launching the list. Sender must be an ExtDesk_Form or the cast throws.
    /// That form becomes the new panel's creator and supplies its context.
    /// </summary>
    public static void Launch(object sender,EventArgs eventargs){
      ExtDesk_Form parent=(ExtDesk_Form)sender;

      ExtDesk_List_Session panel=new ExtDesk_List_Session(parent.context);
      panel.formCreator=parent;
      panel.LaunchAsMDIForm(true,null);
    }
    public void OnClick_ClearAuditTrail(object sender,EventArgs evArgs){
      // The dialog runs modally, so FreeResources runs only after the user closes it.
      ExtDesk_Compact_ClearAuditTrail panel=new ExtDesk_Compact_ClearAuditTrail(this.context, this);
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }
    public void OnClickDelete(object sender,EventArgs evArgs){
      bool flgDeleted=false;
      int  intCount  =0;
      int  intSkipped=0;

      // The prompt quotes IncludedCount, the rows ticked in the include column. Answering Cancel
      // leaves before any progress bar or connection is opened.
      if(ExtDesk_MessageBox.VerifyIntent(this,string.Format("{0} sessions may be deleted.  Do you wish to proceed ? ",this.sqlusersession.IncludedCount))==System.Windows.Forms.DialogResult.Cancel){
        return;
      }

      DateTime  dtmStart  =DateTime.Now;

      // The bar counts every view row, not just included ones, because the loop steps once per row
      // before it filters.
      ProgressOpen(this.sqlusersession.ViewRowCount);

      try{
        ExtCore_SqlConn sqlconn=OpenBulkConnection(this.sqlusersession.sqldatabase,"Delete sessions missing session types");
        // Returning here still runs the outer finally, so the progress bar gets closed.
        if(sqlconn == null)
          return;

        try{
          // Delete missing
          for(int intIndex=0;intIndex<this.sqlusersession.ViewRowCount;intIndex++){
            this.sqlusersession.GetDataThruView(intIndex);
            ProgressStep();
            // Pumping UI events between rows lets the progress dialog repaint and lets its cancel
            // request set ProgressCancel, which is checked next.
            ExtCore.ExtCore_Application.DoEvents(this.context);
            if(ProgressCancel)
              break;
            // Only included rows with a zero TransactionCount and an empty Note are deleted. Other
            // rows are passed over without being counted as deleted or skipped.
            if(this.sqlusersession.RowIncluded==false || this.sqlusersession.TransactionCount.Data!=0 || this.sqlusersession.Note.Text!="")
              continue;

            SqlResult sqlresult=ExtDesk_SqlRecovery.Execute(this.context,this,sqlconn,
              delegate(ExtCore_SqlConn sqlconnTran){
                // Reset on each attempt, so flgDeleted ends true only when BeginTran, SqlDelete
                // and CommitTran have all returned for this row.
                flgDeleted=false;
                this.sqlusersession.BeginTran(sqlconnTran);
                this.sqlusersession.SqlDelete(sqlconnTran,this.sqlusersession.SessionKey.Data);
                this.sqlusersession.CommitTran(sqlconnTran);
                flgDeleted=true;
                return(0);
              });
            // Cancel from the recovery call stops the whole run. Rows already committed stay
            // deleted.
            if(sqlresult==SqlResult.Cancel)
              break;
            // A row counts as skipped when Execute returned without the delegate reaching
            // flgDeleted=true.
            if(flgDeleted==false)
              intSkipped++;
            else
              intCount++;
          }
        }finally{
          // Closes the bulk connection whether the loop finishes, breaks on cancel or throws.
          sqlconn.Close();
        }
      }finally{
        ProgressClose();
      }

      DateTime  dtmStop=DateTime.Now;

      TimeSpan  tspElapsed=dtmStop-dtmStart;

      // Elapsed time is shown as days.hh:mm:ss: 1 day 2 h 3 min 4 s prints as 1.02:03:04, and 5
      // min 7 s prints as 0.00:05:07. Any skipped row turns the summary into an error box.
      if(intSkipped==0)
        ExtCore_Util.DisplayResult(this.context,this,ExtCore_Int32.GetFormatted(this.context,intCount) +" session records deleted.\nRunning Time: "+ tspElapsed.ToString(@"%d\.hh\:mm\:ss"));
      else
        ExtDesk_Util.DisplayError(this,ExtCore_Int32.GetFormatted(this.context,intCount)+" session records deleted.  "+ ExtCore_Int32.GetFormatted(this.context,intSkipped) +" session skipped because they had non-deletable transactions, for example).\nRunning Time: "+ tspElapsed.ToString(@"%d\.hh\:mm\:ss"));
    }
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout){
      base.SetWindowTitle("Session List");
    }
    public override void PrepareData(){
      this.sqlusersession.ShowProgressBarDuringLoad=true;

      // The grid stays empty on open, so rows appear only after a search is run. The New button is
      // hidden, which matches the empty ActionOpenNew.
      this.LoadDataGridAtStartup=false;
      this.ShowNewButton        =false;

      // Outer joins keep sessions whose application, user or session type row is absent. The
      // Description, LogonUserId and UserName columns come from these joined tables.
      this.sqlusersession.JoinOuter_DeveloperApplication();
      this.sqlusersession.JoinOuter_User();
      this.sqlusersession.JoinOuter_UserSessionType();

      // GetSearch's result is cast to the session search, kept in Searchsession and attached back
      // to the table so that searches filter this table.
      this.Searchsession     =(ExtDesk_Search_Session)this.sqlusersession.GetSearch();
      this.sqlusersession.search=this.Searchsession;

      // Handing the table to the base panel makes the select, heading and grid-loading code act on
      // it.
      this.sqltable=this.sqlusersession;
    }
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,ExtDesk_ToolStripMenuItem menufileinternalsi){
      menufile.Add("Print Preview...",OnClickPrintPreview);
      menufile.Add("Print...",OnClickPrint);
      menufile.CreateDivider();
      menufile.Add("Close",base.OnClickClose);

      // The internal items, including the bulk delete, are added only when the global context
      // flags a developer.
      if(this.context.global.Developer){
        menufileinternalsi.Add("[Internal] Clear audit trail...",OnClick_ClearAuditTrail);
        menufileinternalsi.Add("[Internal] Delete sessions missing session type...",OnClickDelete);
      }
    }
    public override void SetHeading(){
      this.DeleteAllColumns();

      this.CreateIncludeColumn();

      this.CreateLinkColumn(this.sqlusersession.SessionKey,"Session Key",60);
      // A link click passes the row's session key to ActionOpenSession.
      this.DataGridUnit.RegisterOpenExisting(new ExtCore_Delegate_OpenExisting_Long(this.ActionOpenSession));

      // The raw ID columns get width 0 next to their joined descriptions.
      this.CreateTextBoxColumn(                 this.sqlusersession.SessionType                ,"Session Type ID"            , 0);
      this.CreateTextBoxColumn(                 this.sqlusersession.sqlusersessiontype.Description,"Session Type"               ,100);

      this.CreateTextBoxColumn(                 this.sqlusersession.ApplicationId                ,"Application ID"            , 0);
      this.CreateTextBoxColumn(                 this.sqlusersession.sqldeveloperapplication.Description,"Application"         ,150);

      this.CreateTextBoxColumn_DateTime(        this.sqlusersession.LoginTime                  ,"Login Time");
      this.CreateTextBoxColumn_DateTime(        this.sqlusersession.LogoffTime                 ,"Logoff Time");

      this.CreateTextBoxColumn(                 this.sqlusersession.sqluser.LogonUserId        ,"User ID"                    , 80);
      this.CreateTextBoxColumn(                 this.sqlusersession.sqluser.UserName           ,"Name"                       ,200);

      this.CreateTextBoxColumn(                 this.sqlusersession.ApplVersion                ,"Appl Version"               ,100);
      this.CreateTextBoxColumn_Format0(         this.sqlusersession.TransactionCount           ,"Transac- tion Count"        , 60);

      this.ActivateSummary_Total();

      this.CreateTextBoxColumn(                 this.sqlusersession.Note                       ,"Note"                       ,300);
    }
    public override void SetSqlSelect(){
      SelectClear();
      // Every field shown by SetHeading is selected here, along with UserSessionTypeId, which no
      // column displays. Include, TransactionCount, Note and SessionKey are also what
      // OnClickDelete tests and deletes by.
      SelectColumn(this.sqlusersession.Include);
      SelectColumn(this.sqlusersession.SessionKey);
      SelectColumn(this.sqlusersession.LoginTime);
      SelectColumn(this.sqlusersession.LogoffTime);
      SelectColumn(this.sqlusersession.ApplVersion);
      SelectColumn(this.sqlusersession.Note);

      SelectColumn(this.sqlusersession.SessionType);
      SelectColumn(this.sqlusersession.ApplicationId);
      SelectColumn(this.sqlusersession.TransactionCount);

      SelectColumn(this.sqlusersession.sqldeveloperapplication.Description);
      SelectColumn(this.sqlusersession.sqluser.LogonUserId);
      SelectColumn(this.sqlusersession.sqluser.UserName);
      SelectColumn(this.sqlusersession.sqlusersessiontype.UserSessionTypeId);
      SelectColumn(this.sqlusersession.sqlusersessiontype.Description);
    }
  }
}
