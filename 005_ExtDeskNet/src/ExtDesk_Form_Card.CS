using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
  public abstract partial class ExtDesk_Form_Card : ExtDesk_Form
  {
    public ExtDesk_Form_Card( ExtCore_Context context ) : base (context)
    {

      InsertInWindowList = true;
      RejectCancelIfDataUpdated = true;

      ShowControlPanel = true;
      ShowLogonLabel = true;
      ShowMenuEdit = true;
      ShowMenuFile = true;
      ShowMenuHelp = true;
      ShowMenuView = true;
      ShowMenuVoter = true;

      switch( globalDesk.WindowManagementStyle )
      {
        case ExtDesk_Enum_WindowManagementStyle.Original:
          HideParent = true;
          break;

        case ExtDesk_Enum_WindowManagementStyle.MDI:
          HideParent = false;
          break;

        case ExtDesk_Enum_WindowManagementStyle.Modeless:
          HideParent = false;
          break;

        default:
          throw new ExtCore_Exception( null, ExtCore_Debug.GetSourceLoc() );
      }

      this.RegisterSizeChanged( OnSizeChanged );
      RegisterFormClosing( OnFormClosing );

    }
    public virtual void ActionApply()
    {
      StandardApply();
    }

    public virtual void ActionCancel()
    {
      StandardCancel();
    }

    public virtual void ActionCancel_Enter(){}

    public virtual void ActionCancel_Leave(){}

    public virtual void ActionClose()
    {
      StandardClose();
    }

    public virtual void ActionClose( ExtDesk_Panel ctlPanel )
    {
      StandardClose( ctlPanel );
    }

    public virtual void ActionCreate()
    {
      StandardCreate();
    }

    public virtual void ActionDelete()
    {
      StandardDelete();
    }

    public virtual void ActionEdit(){}

    public virtual void ActionOK(){}

    public virtual void ActionPrint()
    {
      StandardPrint();
    }

    public virtual void ActionPrintPreview()
    {
      StandardPrintPreview();
    }

    public virtual void ActionUpdate()
    {
      StandardUpdate();
    }

    public override void BoundControlCheckedChanged()
    {

      if( Initializing )
      {
        return;
      }

      SetUpdateButtonsEnableState();

    }
    public override void BoundControlTextChanged()
    {

      if( Initializing )
      {
        return;
      }

      SetUpdateButtonsEnableState();

    }

    public override void BoundControlTextChanged_Rich()
    {

      if( Initializing )
      {
        return;
      }

      SetUpdateButtonsEnableState();

    }

    public virtual void Cancel_After() {}

    public virtual void Cancel_Before() {}

    public void CloseLayout()
    {

      if( Layout == null )
      {
        throw new ExtCore_Exception( "Attempt to close layout manager, but it had never been opened.", ExtCore_Debug.GetSourceLoc() );
      }

      Layout.Initializing = false;

    }

    public virtual void CompleteInitialization()
    {
    }

    public void CreateClassLabel()
    {

      if( !ShowControlPanel )
      {
        return;
      }

      string str = ExtCore_Type.GetClassName( context, this );

      ctlPanelExtended.CreateLeftJustifiedLabel( str, 0 );

    }
    public ExtDesk_Button CreateControlButton( string strLabel, EventHandler eventhandler  )
    {

      if( !ShowControlPanel )
      {
        throw new ExtCore_Exception( null, ExtCore_Debug.GetSourceLoc() ); 
      }

      return ctlPanelExtended.CreateControlButton( strLabel, eventhandler );

    }
    public ExtDesk_Button CreateControlButton(string strLabel, int intWidth, EventHandler eventhandler )
    {

      if( !ShowControlPanel )
      {
        throw new ExtCore_Exception( null, ExtCore_Debug.GetSourceLoc() ); 
      }

      return ctlPanelExtended.CreateControlButton( strLabel, intWidth, eventhandler );

    }
    public virtual void CreateLogonLabel()
    {
    }

    public void CreateMenuStrip_Net20()
    {

      ctlMenuStrip = new ExtDesk_MenuStrip( context );
      ctlMenuStrip.Location = new Point(0, 0 );
      ctlMenuStrip.Dock = DockStyle.Top;
      ctlMenuStrip.AllowMerge = true;

      ctlMenuFile = ctlMenuStrip.AddItem( "&File" );

      ctlMenuFile.MergeIndex = 0;
      ctlMenuFile.MergeAction = MergeAction.Replace;
      ctlMenuFile.Visible = ShowMenuFile;

      ctlMenuEdit = ctlMenuStrip.AddItem( "&Edit" );
      ctlMenuEdit.MergeIndex = 1;
      ctlMenuEdit.MergeAction = MergeAction.Replace;
      ctlMenuEdit.Visible = ShowMenuEdit;
      
      ctlMenuView = ctlMenuStrip.AddItem( "&View" );
      ctlMenuView.MergeIndex = 2;
      ctlMenuView.MergeAction = MergeAction.Replace;
      ctlMenuView.Visible = ShowMenuView;

      ctlMenuHelp = ctlMenuStrip.AddItem( "&Help" );
      ctlMenuItemHelp = ctlMenuHelp;
      ctlMenuHelp.MergeIndex = 99;
      ctlMenuHelp.MergeAction = MergeAction.Replace;
      ctlMenuHelp.Visible = ShowMenuHelp;

      MainMenuStrip = ctlMenuStrip;

      Controls.Add( ctlMenuStrip );

      //Hide child menu strip unless window managed in the original style.
      if( globalDesk.WindowManagementStyle != ExtDesk_Enum_WindowManagementStyle.Original )
      {
        ctlMenuStrip.Visible = false;
      }

      if( ShowMenuHelp && context.global.EventHandler_CreateHelpMenu != null  )
      {
        context.global.EventHandler_CreateHelpMenu( context, this );
      }

    }

    public ExtDesk_TabPage CreateTabPage( string strLabel )
    {

      if( ctlTabControl == null )
      {
        MessageBox.Show( "Attempt to create tab page, but \"IncludeTabControl\" option was not set." );
      }

      return ctlTabControl.CreateTabPage( strLabel );

    }
    public ExtDesk_TabPage CreateTabPage( string strLabel, int intId )
    {

      if( ctlTabControl == null )
      {
        MessageBox.Show( "Attempt to create tab page, but \"IncludeTabControl\" option was not set." );
      }

      return ctlTabControl.CreateTabPage( strLabel, intId );

    }
    public ExtDesk_TabPage CreateTabPage( string strLabel, ExtDesk_Panel panel )
    {

      if( ctlTabControl == null )
      {
        MessageBox.Show( "Attempt to create tab page, but \"IncludeTabControl\" option was not set." );
      }

      panel.formContainer = this;
      return ctlTabControl.CreateTabPage( strLabel, panel );

    }

    public ExtDesk_TabPage CreateTabPage( string strLabel, string strLabel1 )
    {

      if( ctlTabControl == null )
      {
        MessageBox.Show( "Attempt to create tab page, but \"IncludeTabControl\" option was not set." );
      }

      return ctlTabControl.CreateTabPage( strLabel + strLabel1 );

    }
    public virtual void CreateWindowListItem()
    {

      ExtDesk_TreeNode treenode = OpenWindows.Insert( frmParent, this );

      if( treenode != null )
      {
        treenode.TagAlternate3 = this;
      }

    }
    protected override void Dispose( bool disposing )
    {

      if( !this.IsDisposed )
      {
        if( disposing )
        {
          if( ctlMenuFile != null )
          {
            ctlMenuFile.Dispose();
          }
          if( ctlMenuEdit != null )
          {
            ctlMenuEdit.Dispose();
          }
          if( ctlMenuView != null )
          {
            ctlMenuView.Dispose();
          }
          if( ctlMenuHelp != null )
          {
            ctlMenuHelp.Dispose();
          }
        }
        base.Dispose(disposing);
      }

    }

    public void EmulateCompact()
    {

      Width  = 400;
      Height = 300;
      MinimizeBox = false;
      MaximizeBox = false;

      ShowInTaskbar = false;
      
      InsertInWindowList = false;
      CompactWindow = true;
      ShowLogonLabel = false;

      RejectCancelIfDataUpdated = false;

    }

    public virtual bool ErrorsFound()
    {

      return false;

    }
    public virtual string GetFormDescription()
    {

      return "GetFormDescription method should be overridden.";

    }
    public virtual string GetTransactionDescription()
    {
      
      string ret;

      if( CreateNewFlag )
      {
        ret = "Create ";
      }
      else
      {
        ret = "Update ";
      }

      ret += sqltable.DisplayName + ": " + sqltable.GetDescription();
      return ret;

    }
    public virtual void Insert_After( ExtCore_SqlConn sqlconn )
    {
    }
    public void OnClickApply( Object sender, EventArgs evArgs )
    {
      try
      {
        UseWaitCursor = true;
        ExtCore_Application.DoEvents( context );

        if( Validate() != 0 )
        {
          return;
        }

        ActionApply();


      }
      finally
      {
        UseWaitCursor = false;
      }
    }
    
    public void OnClickCancel( Object sender, EventArgs evArgs )
    {

      ActionCancel();
    }

    public void OnClickClose( Object sender, EventArgs evArgs )
    {
      try
      {
        this.UseWaitCursor = true;
        ActionClose();

      }
      finally
      {
        this.UseWaitCursor = false;
      }
    }
    
    public void OnClickCreate( Object sender, EventArgs evArgs )
    {

      try
      {
        UseWaitCursor = true;
        ExtCore_Application.DoEvents( context );

        ActionCreate();
      }
      finally
      {
        UseWaitCursor = false;
      }

    }
    public void OnClickDelete( Object sender, EventArgs evArgs )
    {

      try
      {
        UseWaitCursor = true;
        ExtCore_Application.DoEvents( context );

        ActionDelete();
      }
      finally
      {
        UseWaitCursor = false;
      }

    }
    public void OnClickEdit( Object sender, EventArgs evArgs )
    {

      try
      {
        UseWaitCursor = true;

        ExtCore_Application.DoEvents( context );

        ActionEdit();
      }
      finally
      {
        UseWaitCursor = false;
      }

    }
    public void OnClickOK( Object sender, EventArgs evArgs )
    {
      try
      {
        UseWaitCursor = true;
        ExtCore_Application.DoEvents( context );
        ActionOK();
      }
      finally
      {
        UseWaitCursor = false;
      }

    }
    public void OnClickPrint( Object sender, EventArgs evArgs )
    {

      try
      {
        UseWaitCursor = true;
        ExtCore_Application.DoEvents( context );

        ActionPrint();
      }
      finally
      {
        UseWaitCursor = false;
      }

    }
    public void OnClickPrintPreview( Object sender, EventArgs evArgs )
    {
      try
      {
        UseWaitCursor = true;
        ExtCore_Application.DoEvents( context );

        ActionPrintPreview();
      }
      finally
      {
        UseWaitCursor = false;
      }

    }
    public void OnClickUpdate( Object sender, EventArgs evArgs )
    {

      try
      {
        UseWaitCursor = true;
        ExtCore_Application.DoEvents( context );

        if( Validate() != 0 )
        {
          return;
        }


        ActionUpdate();
      }
      finally
      {
        UseWaitCursor = false;
      }

    }
    public override void OnFormClosing( Object sender, FormClosingEventArgs formclosingeventargs )
    {

      if( CloseInProgress )
      {
        OnFormClosing_Always();
        return;
      }

      if( WindowTreeNode != null && WindowTreeNode.Nodes.Count > 0 )
      {
        ExtDesk_MessageBox.DisplayWarning( this, "Window \"" + WindowTreeNode.Text + "\" has child windows that must first be closed." );
        formclosingeventargs.Cancel = true;
        return;
      }

      //If a global event is in progress (such as Terminate or a forced window close) ignore this event.
      //The event will be processed by the event executing the global operation.
      //This closing event will run its course.
      if( context.global.Processing )
      {
        OnFormClosing_Always();
        return;
      }

      //Prevent a second Form_Closing event when the first was caused by terminate logic.

      if( context.global.Processing )
      {
        return;
      }
      context.global.Processing = true;

      try
      {
        Cancel_Before();

        if( IsUpdated() )
        {
          if( ExtDesk_MessageBox.VerifyIntent( this, "Updates will be discarded." ) == DialogResult.Cancel )
          {
            formclosingeventargs.Cancel = true;
            return;
          }
        }

        Cancel_After();
      }
      catch( Exception exception )
      {
        ProcessException( exception );
      }
      finally
      {
        context.global.Processing = false;
      }

    }
    public virtual void OnFormClosing_Always()
    {
    }

    public virtual void OnFormClosing_Dialog( FormClosingEventArgs formclosingeventargs )
    {

      Cancel = true;

    }
    protected override void OnLostFocus( Object sender, EventArgs evArgs )
    {

      if( WindowState == FormWindowState.Maximized )
      {
        ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + " - maximized" );
      }
      if( WindowState == FormWindowState.Minimized )
      {
        ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + " - minimized" );
      }
      if( WindowState == FormWindowState.Normal )
      {
        ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + " - normal" );
      }

    }
    public void OnMouseEnter_Cancel( Object sender, EventArgs eventargs )
    {
      try
      {
        ActionCancel_Enter();
      }
      catch( Exception exception )
      {
        ProcessException( exception );
      }
    }
    public void OnMouseLeave_Cancel( Object sender, EventArgs eventargs )
    {
      try
      {
        ActionCancel_Leave();
      }
      catch( Exception exception )
      {
        ProcessException( exception );
      }
    }
    public void OnSizeChanged( Object sender, EventArgs eventargs )
    {

      if( Initializing )
      {
        return;
      }

      if( globalDesk.formMain == null )
      {
        return;
      }

      ExtDesk_Form formMain = globalDesk.formMain;

      if( this == formMain.ActiveMdiChild )
      {

        if( WindowState == FormWindowState.Maximized )
        {
          globalDesk.SetWindowState_Maximized();
        }
        else if( WindowState == FormWindowState.Normal )
        {
          globalDesk.SetWindowState_Normal();
        }

      }

    }
    public ExtDesk_Layout OpenLayout()
    {

      if( ctlPanelGeneral == null )
      {
        Layout = new ExtDesk_Layout( context, this, ctlPanelMain );
      }
      else
      {
        Layout = new ExtDesk_Layout( context, this, ctlPanelGeneral );
      }

      return Layout;

    }
    public virtual void PrepareControls()
    {
    }

    public virtual Task<int> PrepareControlsAsync() => Task.FromResult( 0 );

    public void PrepareTabControl()
    {

      ctlPanelGeneral = new ExtDesk_Panel( context );
      ctlPanelGeneral.Width = context.global.FormWidthFull;
      ctlPanelGeneral.Height = 221;
      if( context.global.FormHeightFull == 630 )
      {
        ctlPanelGeneral.Height = 248;
      }
      ctlPanelGeneral.AutoScroll = true;

      if( context.global.ApplID == 44309 )
      {
        ctlPanelGeneral.BorderStyle = BorderStyle.None;
      }
      else
      {
        ctlPanelGeneral.BorderStyle = BorderStyle.Fixed3D;
      }

      if( ShowToolStrip )
      {
        ctlPanelGeneral.BorderStyle = BorderStyle.None;
      }

      ctlPanelGeneral.Dock = DockStyle.Top;

      ctlSplitter = new ExtDesk_Splitter( context );
      ctlSplitter.Dock = DockStyle.Top;

      ctlPanelTab = new ExtDesk_Panel( context );
      ctlPanelTab.Width = context.global.FormWidthFull;
      ctlPanelTab.Height = ctlPanelMain.Height - ctlPanelGeneral.Height;
      ctlPanelTab.BorderStyle = BorderStyle.Fixed3D;
      ctlPanelTab.Dock = DockStyle.Fill;

      ctlPanelMain.Controls.Add( ctlPanelTab );
      ctlPanelMain.Controls.Add( ctlSplitter );
      ctlPanelMain.Controls.Add( ctlPanelGeneral );

      ctlTabControl = new ExtDesk_TabControl( context );
      ctlTabControl.Dock = DockStyle.Fill;

      ctlPanelTab.Controls.Add( ctlTabControl );

    }

    public virtual void PrepareToolStrip( ExtDesk_ToolStrip toolstrip )
    {
    }
    public virtual int Read( int intId )
    {

      int intError = 0;

      if( sqltable != null )
      {
        sqltableObject = sqltable;
        Select();

        if( intId == 0 )
        {
          CreateNewFlag = true;
        }
        else
        {
          intError = sqltable.SqlRead( null, intId );
        }
      }

      return intError;

    }
    public virtual int Read( int intId, int intId2 )
    {
      return 0;
    }
    public virtual int Read( string strPath )
    {
      return 0;
    }
    public virtual void Read_After()
    {
    }
    public virtual void Read_Before()
    {
    }
    public virtual void Select()
    {
      sqltable.SelectAll();
    }

    public virtual void SetButtonIcons()
    {
    }

    public void SetUpdateButtonsEnableState()
    {

      if( BoundControlsUpdated )
      {
        if( context.global.AbendOnUpdate )
        {
          throw new ExtCore_Exception( "AbendOnUpdate" );
        }
        if( ctlApply != null )
        {
          ctlApply.Enabled = true;
        }
        if( ctlUpdate != null )
        {
          ctlUpdate.Enabled = true;
        }
      }
      else
      {
        if( ctlApply != null )
        {
          ctlApply.Enabled = false;
        }
        if( ctlUpdate != null )
        {
          ctlUpdate.Enabled = false;
        }
      }

      if( ctlDelete != null && sqltable != null )
      {
        if( sqltable.descintegerIdentity.Data == 0 )
        {
          ctlDelete.Enabled = false;
        }
        else
        {
          ctlDelete.Enabled = true;
        }
      }

    }
    public void SqlGroupClose()
    {
      sqlgroupread.Send();
      sqlgroupread = null;

    }
    public void SqlGroupOpen()
    {
      sqlgroupread = new ExtCore_SqlGroupRead( context );
    }
    public void SqlGroupRead( ExtCore_SqlTable sqltable, string strSelect )
    {
      sqlgroupread.Read( sqltable, strSelect );
    }

    public void StandardApply()
    {

      ExtCore_SqlConn sqlconn = null;

      if( !IsValid() )
      {
        return;
      }

      BindUpdate();

      if( sqltable == null )
      {
        Update_Before( null );
        Update_After( null );
      }
      else
      {

        if( sqltable.RecordID == 0 )
        {

          sqltable.BeginAuditTran( ref sqlconn );

          try
          {

            Update_Before( sqlconn );

            if( sqltable.MinimumIdentityKey == 0 )
            {
              sqltable.SqlInsert( sqlconn );
            }
            else
            {
              sqltable.SqlInsert_WithMinimumKey( sqlconn );
            }

            sqltable.RecordID = (int)sqltable.GetIdentity( sqlconn );
            sqltable.descintegerIdentity.Data = sqltable.RecordID;
            sqltable.descintegerIdentity.Modified = false;


            Insert_After( sqlconn );
            Update_After( sqlconn );

            string desc = GetTransactionDescription();

            sqltable.CommitAuditTran( ref sqlconn, sqltable.TableId, sqltable.descintegerIdentity.Data, desc );
          }
          catch( Exception exception )
          {
            ExtCore_Util.Cleanup( context, sqltable.sqldatabase, ref sqlconn );
            context.global.ExceptionHandler( exception );
            ReturnToParentForm();
            return;
          }
        }
        else
        {

          string desc = GetTransactionDescription();

          sqltable.BeginAuditTran( ref sqlconn, sqltable.TableId, sqltable.descintegerIdentity.Data, desc );

          try
          {

            Update_Before( sqlconn );

            sqltable.SqlUpdate( sqlconn, sqltable.RecordID );

            Update_After( sqlconn );

            sqltable.CommitAuditTran( ref sqlconn );

          }
          catch
          {
            ExtCore_Util.Cleanup( context, sqltable.sqldatabase, ref sqlconn );
            throw;
          }

        }
      }

      if( sqltable != null )
      {
        sqltable.ResetModifiedFlags();
      }

      ResetModifiedFlags();

      BoundControlsUpdated = false;

      SetUpdateButtonsEnableState();

      CreateNewFlag = false;

    }

    public void StandardCancel()
    {

      Cancel_Before();

      if( RejectCancelIfDataUpdated )
      {
        if( IsUpdated() )
        {

          if( MessageBox.Show( "Updates will be discarded.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 ) == DialogResult.Cancel )
          {
            return;
          }

        }
      }

      Cancel_After();

      Cancel = true;

      ReturnToParentForm();

    }
    public void StandardClose()
    {
      ReturnToParentForm();
    }
    public void StandardClose( ExtDesk_Panel ctlPanel )
    {
      ctlPanel.Dispose();
    }
    public void StandardCreate()
    {

      StandardApply();
      ReturnToParentForm();
    }
    public void StandardDelete()
    {

      ExtCore_SqlConn sqlconn = null;

      if( MessageBox.Show( "Record will be deleted.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 ) == DialogResult.Cancel )
      {
        return;
      }

      if( sqltable != null )
      {
        sqltable.BeginAuditTran( ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc() );
        sqltable.SqlDelete( sqlconn, sqltable.RecordID );
        sqltable.CommitAuditTran( ref sqlconn );
      }

      ReturnToParentForm();


    }
    public void StandardPrepareControls()
    {

      if( ctlUpdate != null )
      {
        if( sqltable != null )
        {
          ctlUpdate.Text = "  Save and Close";
        }
      }

      SetUpdateButtonsEnableState();

    }
    public void StandardPrint()
    {
    }
    public void StandardPrintPreview()
    {

      PreviewBeforePrinting = true;
      ActionPrint();
      PreviewBeforePrinting = false;

    }
    public void StandardUpdate()
    {
      ApplyCalledFromUpdate = true;
      ActionApply();
      ApplyCalledFromUpdate = false;

      ReturnToParentForm();
    }
    public void TakeControl( ExtDesk_Form formParent, ExtCore_SqlTable sqltableWork, int intId )
    {
      TakeControl( formParent, sqltableWork, intId, 0, null );
    }
    public void TakeControl( ExtDesk_Form formParent, ExtCore_SqlTable sqltableWork, int intId, int intId2 )
    {
      TakeControl( formParent, sqltableWork, intId, intId2, null );
    }
    public async void TakeControl( ExtDesk_Form formParent, ExtCore_SqlTable sqltableWork, int intId, int intId2, string strPath )
    {

      try
      {
        sqltable = sqltableWork;
        Construct_Prologue( formParent );

        //Make the cardfile window (a.k.a. the child form) belong to the desktop.
        //Cause the cardfile to not be dependent with the parent form.
        //For example, if the parent is hidden, the cardfile will show.

        Owner = ( Form )globalDesk.formMain;

        if( !CompactWindow )
        {
          if( formParent != null )
          {
            if( globalDesk.WindowManagementStyle == ExtDesk_Enum_WindowManagementStyle.Original )
            {
              Left = formParent.Left;
              Top = formParent.Top;
              Width = formParent.Width;
              Height = formParent.Height;
            }
            else if( globalDesk.WindowManagementStyle == ExtDesk_Enum_WindowManagementStyle.MDI )
            {
              if( UsePrescribedSize )
              {
                Size = PrescribedSize;
              }
              else
              {
                Width = context.global.FormWidthFull;
                if( Width > 800 )
                {
                  Width = 800;
                }
                Height = context.global.FormHeightFull;
                if( Height > 600 )
                {
                  Height = 600;
                }
              }

              if( UsePrescribedLocation )
              {
                Location = PrescribedLocation;
              }
              else
              {
                Left = ( context.global.FormWidthFull - Width ) / 2 + 100;
                if( Left < 100)
                {
                  Left = 100;
                }
                Top = ( context.global.FormHeightFull - Height ) / 2 + 75;
                if( Top < 75 )
                {
                  Top = 75;
                }
              }

              WindowState = globalDesk.FormWindowState;
            }
            else
            {
              Width = context.global.FormWidthFull;
              Height = context.global.FormHeightFull;

              if
              (
                ( Width > context.global.SystemInformation.WorkingArea.Width ) ||
                ( Height > context.global.SystemInformation.WorkingArea.Height )
              )
              {
                Left = 0;
                Top = 0;
              }
              else
              {
                Left = ( context.global.SystemInformation.WorkingArea.Width - Width ) / 2;
                Top = ( context.global.SystemInformation.WorkingArea.Height - Height ) / 2;
              }
            }
          }
          else
          {
            Width = context.global.FormWidthFull;
            Height = context.global.FormHeightFull;
          }
        }

        if( globalDesk.WindowManagementStyle != ExtDesk_Enum_WindowManagementStyle.Original )
        {
          ShowInTaskbar = false;
        }

        InitializationError = true;
        Read_Before();
        int intError = 0;
        if( strPath == null )
        {
          if( intId2 == 0 )
          {
            intError = Read( intId );
          }
          else
          {
            intError = Read( intId, intId2 );
          }
          if( intId == 0 )
          {
            CreateNewFlag = true;
          }
        }
        else
        {
          intError = Read( strPath );
        }
        if( intError != 0 )
        {

          InitializationError = true;
          InitializationErrorType = intError;
          return;
        }
        Read_After();

        InitializationError = false;

        if( ShowMenuBar )
        {
          CreateMenuStrip_Net20();
        }

        ctlPanelExtended = new ExtDesk_Panel_Form_Instantiable( context, null );
        ctlPanelExtended.Width = ClientRectangle.Width;
        ctlPanelExtended.Height = ClientRectangle.Height;
        ctlPanelExtended.ShowToolStrip = ShowToolStrip;
        ctlPanelExtended.ShowControlPanel = ShowControlPanel;

        ctlPanelExtended.PrepareExtended();
        ctlPanelExtended.AnchorAllSides();

        Controls.Add( ctlPanelExtended );

        Toolstrip = ctlPanelExtended.ToolStrip;
        ctlPanelMain = ctlPanelExtended.PanelMain;
        ctlPanelControl = ctlPanelExtended.ControlPanel;

        if( IncludeTabControl )
        {
          PrepareTabControl();
        }

        if( ShowCancelButton )
        {
          ctlCancel = ctlPanelExtended.CreateControlButton( " Cancel", OnClickCancel );
          ctlCancel.SetToolTip( ctlCancel.Text, "Clicking [Cancel] closes the form without saving the updates.", ToolTipIcon.Info );
          ctlCancel.RegisterMouseEnter( OnMouseEnter_Cancel );
          ctlCancel.RegisterMouseLeave( OnMouseLeave_Cancel );
        }

        if( ShowCloseButton )
        {
          ctlClose = ctlPanelExtended.CreateControlButton( " Close", OnClickClose );
        }

        if( ShowOKButton )
        {
          ctlOK = ctlPanelExtended.CreateControlButton( " OK", OnClickOK );
        }

        if( ShowPrintButton )
        {
          ctlPrint = ctlPanelExtended.CreateControlButton( " Print", OnClickPrint );
          ctlPrint.SetToolTip( "Clicking Print prints the\ninformation on the screen" );
        }

        if( ShowUpdateButton )
        {
          ctlUpdate = ctlPanelExtended.CreateControlButton( "  Save and Close", 115, OnClickUpdate );
          ctlUpdate.SetToolTip( "Clicking [Save and Close] saves updates,\nand returns to the previous screen" );
        }

        if( ShowCreateButton )
        {
          ctlCreate = ctlPanelExtended.CreateControlButton( " Create", OnClickCreate );
        }

        if ( ShowApplyButton )
        {
          ctlApply = ctlPanelExtended.CreateControlButton( " Save", OnClickApply );
          ctlApply.SetToolTip( "Clicking [Save] saves all updates\nwithout closing the current screen." );
        }

        if( ShowDeleteButton )
        {
          ctlDelete = ctlPanelExtended.CreateControlButton( " Delete", OnClickDelete );
        }

        if( ShowEditButton )
        {
          ctlEdit = ctlPanelExtended.CreateControlButton( " Edit", OnClickEdit );
          ctlEdit.SetToolTip( "Allow Edit operations." );
        }

        if( ShowLogonLabel )
        {
          CreateLogonLabel();
        }

        PrepareControls();

        await PrepareControlsAsync();

        if( Toolstrip != null )
        {
          PrepareToolStrip( Toolstrip );
        }

        if( Layout != null  )
        {
          CloseLayout();
        }

        if( TabpageInitial != null )
        {
          ctlTabControl.SelectedTab = TabpageInitial;
        }

        if
        (
         ( globalDesk.WindowManagementStyle != ExtDesk_Enum_WindowManagementStyle.Original )  &&
         InsertInWindowList
        )
        {
          if( frmParent != null )
          {
            CreateWindowListItem();
          }
        }

        SetButtonIcons();

        if( FocusControl != null )
        {
          FocusControl.Select();
          FocusControl.Focus();
        }

        CompleteInitialization();
      }
      catch( Exception exception )
      {
        if( context.global.ShutdownRequested_UnableToReconnect )
        {
          throw;
        }
        ExtCore_Util.ProcessException_Core( context, exception );
      }

    }

    public virtual void Update_After( ExtCore_SqlConn sqlconn )
    {
    }
    public virtual void Update_Before( ExtCore_SqlConn sqlconn )
    {
    }
    public virtual int Validate()
    {
      return 0;
    }
  }
}
